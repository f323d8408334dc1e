namespace gartaren.eleven.ludo
{
    /// <summary>
    /// The game's enums, and the two dice that every script reads.
    /// </summary>
    public static class GameRules
    {
        public enum Team { None, Blue, Red, Green, Yellow }

        public enum TeamHandler { Human, Computer }

        public enum PieceStatus { Sleep, Awake, Housed }

        public enum TileStatus { Normal, Safe, Home }

        public static int diceValuex1; // Roll 1.
        public static int diceValuex2; // Roll 2.

        /// <summary>
        /// The die to be played next.
        /// </summary>
        public static int diceValue;
    }
}
