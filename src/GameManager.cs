using UnityEngine;
using System.Collections.Generic;

namespace gartaren.eleven.ludo
{
    /// <summary>
    /// Runs the turns: takes the dice, shows the playable pieces of the side to move, moves the
    /// piece that is played along its side's path, and passes the turn.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public PhotonManager _photon;
        public BoardManager _board;
        public MovesHandler _movesHandler;
        public Moves _moves;

        public GameRules.TeamHandler[] teamHandlers = new GameRules.TeamHandler[4]; // Blue..Yellow.
        public GameRules.Team PlayerTeam; // None is a shared view.
        public GameRules.Team CurrentTurn = GameRules.Team.Blue;
        public bool localMultiplayer;
        public string OnlineTag = string.Empty;

        public bool hasRolledThisRound;
        public bool movedForRoll1;
        public bool movedForRoll2;
        public bool movedForSpecialRoll;

        static readonly Color[] teamColors = { Color.blue, Color.red, Color.green, Color.yellow };

        public bool IsBlueTurn()
        {
            return this.CurrentTurn == GameRules.Team.Blue;
        }

        public bool IsRedTurn()
        {
            return this.CurrentTurn == GameRules.Team.Red;
        }

        public bool IsGreenTurn()
        {
            return this.CurrentTurn == GameRules.Team.Green;
        }

        public bool IsYellowTurn()
        {
            return this.CurrentTurn == GameRules.Team.Yellow;
        }

        public bool IsLocalMultiplayer()
        {
            return this.localMultiplayer;
        }

        public bool IsPlayerTurn()
        {
            return this.CurrentTurn == this.PlayerTeam || this.localMultiplayer == true;
        }

        /// <summary>
        /// True while a die that is not used yet shows 5.
        /// </summary>
        public bool RolledA5()
        {
            return (this.movedForRoll1 == false && GameRules.diceValuex1 == 5) || (this.movedForRoll2 == false && GameRules.diceValuex2 == 5);
        }

        void Start()
        {
            for (int k = 0; k < 4; k++)
            {
                GameRules.Team team = (GameRules.Team)(k + 1);
                PieceManager[] pieces = this.PiecesOf(team);
                for (int j = 0; j < pieces.Length; j++)
                {
                    pieces[j].SetPieceProperties(team, teamColors[k], 4 * k + j, this, this.teamHandlers[k]);
                }
            }
        }

        /// <summary>
        /// The dice hand over their values here.
        /// </summary>
        public void OnDiceRolled(int roll1, int roll2)
        {
            GameRules.diceValuex1 = roll1;
            GameRules.diceValuex2 = roll2;
            GameRules.diceValue = roll1;
            this.hasRolledThisRound = true;
            this.movedForRoll1 = false;
            this.movedForRoll2 = false;
            this.movedForSpecialRoll = false;
            this._moves.specialMove = 0;
            this.ShowPlayablePieces();
        }

        /// <summary>
        /// Moves the piece of the side to move: a piece that just woke enters on the 5, else it
        /// walks the bonus owed, else GameRules.diceValue. A move past the end of the path is lost.
        /// </summary>
        public void OnPiecePlayed(int pieceID)
        {
            PieceManager piece = System.Array.Find(this.PiecesOf(this.CurrentTurn), p => p.ID == pieceID);
            int index;
            if (piece.GetIndex() == -1)
            {
                index = 0;
                this.UseDie(5);
            }
            else if (this._moves.IsASpecialMove() == true && this.movedForSpecialRoll == false)
            {
                index = piece.GetIndex() + this._moves.specialMove;
                this.movedForSpecialRoll = true;
                this._moves.specialMove = 0;
            }
            else
            {
                index = piece.GetIndex() + GameRules.diceValue;
                this.UseDie(GameRules.diceValue);
            }

            List<int> moves = new List<int>[] { this._movesHandler.blueMoves, this._movesHandler.redMoves, this._movesHandler.greenMoves, this._movesHandler.yellowMoves }[(int)this.CurrentTurn - 1];
            if (index < moves.Count)
            {
                TileManager tile = this._board.tiles[moves[index]];
                if (tile.tileProperty == GameRules.TileStatus.Normal && tile.tileContentParent.childCount == 1)
                {
                    PieceManager other = tile.tileContentParent.GetChild(0).GetComponent<PieceManager>();
                    if (other.Team != piece.Team)
                    {
                        other.PutToSleep();
                        other.SetIndex(-1);
                        other.transform.SetParent(this._board.transform);
                        this.GiveBonus(20);
                    }
                }
                piece.transform.SetParent(tile.tileContentParent);
                piece.SetIndex(index);
                piece.currentTileParent = tile;
                if (tile.tileProperty == GameRules.TileStatus.Home)
                {
                    piece.PieceStatus = GameRules.PieceStatus.Housed;
                    this.GiveBonus(10);
                }
            }
            piece.PiecePlayed();

            if (this.movedForRoll1 == true && this.movedForRoll2 == true && this._moves.IsASpecialMove() == false)
            {
                this.EndTurn();
            }
            else
            {
                this.ShowPlayablePieces();
            }
        }

        PieceManager[] PiecesOf(GameRules.Team team)
        {
            return new PieceManager[][] { this._board.bluePieces, this._board.redPieces, this._board.greenPieces, this._board.yellowPieces }[(int)team - 1];
        }

        /// <summary>
        /// Marks the die used (roll 1 when it shows that value and is unused) and leaves the other
        /// in GameRules.diceValue.
        /// </summary>
        void UseDie(int die)
        {
            if (die == GameRules.diceValuex1 && this.movedForRoll1 == false)
            {
                this.movedForRoll1 = true;
                GameRules.diceValue = GameRules.diceValuex2;
            }
            else
            {
                this.movedForRoll2 = true;
                GameRules.diceValue = GameRules.diceValuex1;
            }
        }

        void GiveBonus(int bonus)
        {
            this._moves.specialMove = bonus;
            this.movedForSpecialRoll = false;
        }

        /// <summary>
        /// Awake pieces, and sleeping ones while a 5 is unused, are playable. A human side gets
        /// input on them; a computer side plays the first at once. With none, the turn ends.
        /// </summary>
        void ShowPlayablePieces()
        {
            PieceManager first = null;
            foreach (PieceManager piece in this.PiecesOf(this.CurrentTurn))
            {
                if (piece.IsAwake() == true || (piece.IsAsleep() == true && this.RolledA5() == true))
                {
                    first ??= piece;
                    if (piece.Handler == GameRules.TeamHandler.Human)
                    {
                        piece.SetPlayablePiece();
                    }
                }
                else
                {
                    piece.SetUnplayablePiece();
                }
            }

            if (first == null)
            {
                this.EndTurn();
            }
            else if (first.Handler == GameRules.TeamHandler.Computer)
            {
                first.OnPlayPiece();
            }
        }

        void EndTurn()
        {
            foreach (PieceManager piece in this.PiecesOf(this.CurrentTurn))
            {
                piece.SetUnplayablePiece();
            }
            this.hasRolledThisRound = false;
            this.CurrentTurn = (GameRules.Team)((int)this.CurrentTurn % 4 + 1);
        }
    }
}
