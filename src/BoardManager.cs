using UnityEngine;

namespace gartaren.eleven.ludo
{
    /// <summary>
    /// The board: tiles 0..67 are the shared track, 68..99 the four columns of 8 (Blue, Red, Green,
    /// Yellow), whose last tile is Home. On the track, a tile t with t % 17 of 4, 11 or 16 is Safe.
    /// </summary>
    public class BoardManager : MonoBehaviour
    {
        public TileManager[] tiles = new TileManager[100];

        public PieceManager[] bluePieces = new PieceManager[4];
        public PieceManager[] redPieces = new PieceManager[4];
        public PieceManager[] greenPieces = new PieceManager[4];
        public PieceManager[] yellowPieces = new PieceManager[4];

        void Awake()
        {
            for (int t = 0; t < this.tiles.Length; t++)
            {
                TileManager tile = new GameObject("Tile" + t).AddComponent<TileManager>();
                tile.transform.SetParent(this.transform);
                tile.tileContentParent = new GameObject("Content").transform;
                tile.tileContentParent.SetParent(tile.transform);
                if (t >= 68)
                {
                    tile.tileProperty = (t - 68) % 8 == 7 ? GameRules.TileStatus.Home : GameRules.TileStatus.Normal;
                }
                else if (t % 17 == 4 || t % 17 == 11 || t % 17 == 16)
                {
                    tile.tileProperty = GameRules.TileStatus.Safe;
                }
                this.tiles[t] = tile;
            }
        }
    }
}
