using UnityEngine;

namespace gartaren.eleven.ludo
{
    /// <summary>
    /// The bonus owed this turn.
    /// </summary>
    public class Moves : MonoBehaviour
    {
        /// <summary>
        /// 20 after a capture, 10 after a piece gets Home, 0 for none.
        /// </summary>
        public int specialMove;

        public bool IsASpecialMove()
        {

            return this.specialMove != 0;

        }
    }
}
