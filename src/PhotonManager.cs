using UnityEngine;

namespace gartaren.eleven.ludo
{
    /// <summary>
    /// Tells whose device this is in an online game. No Photon server is used here: offline the
    /// local tag is empty and every player is local.
    /// </summary>
    public class PhotonManager : MonoBehaviour
    {
        public string LocalTag = string.Empty;

        public bool IsLocalPlayer(string onlineTag)
        {

            return this.LocalTag == string.Empty || onlineTag == this.LocalTag;

        }
    }
}
