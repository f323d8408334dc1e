using UnityEngine;
using System.Collections.Generic;

namespace gartaren.eleven.ludo
{
    /// <summary>
    /// Each side's path, path index (0..71) to board tile: 64 track tiles from the side's Safe start
    /// tile, then its column of 8, whose last entry is its Home tile.
    /// </summary>
    public class MovesHandler : MonoBehaviour
    {
        public List<int> blueMoves = new List<int>();
        public List<int> redMoves = new List<int>();
        public List<int> greenMoves = new List<int>();
        public List<int> yellowMoves = new List<int>();

        void Awake()
        {
            List<int>[] paths = { this.blueMoves, this.redMoves, this.greenMoves, this.yellowMoves };
            for (int k = 0; k < paths.Length; k++)
            {
                for (int i = 0; i < 72; i++)
                {
                    paths[k].Add(i < 64 ? (17 * k + 4 + i) % 68 : 68 + 8 * k + i - 64);
                }
            }
        }
    }
}
