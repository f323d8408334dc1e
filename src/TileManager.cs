using UnityEngine;

namespace gartaren.eleven.ludo
{
    /// <summary>
    /// One tile of the board. The pieces on it are the children of its content transform.
    /// </summary>
    public class TileManager : MonoBehaviour
    {
        public GameRules.TileStatus tileProperty;
        public Transform tileContentParent;
    }
}
