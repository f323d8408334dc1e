/*
 * Controls one board piece: its team, who controls it, its sleep or awake status and its position
 * index along its team's path of board tiles. SetPieceProperties runs first and decides whether
 * the piece can receive clicks at all. Each turn the GameManager toggles input through
 * SetPlayablePiece, SetUnplayablePiece and PiecePlayed. A click runs OnPlayPiece, which either
 * reports the move to GameManager.OnPiecePlayed at once or shows a panel of the two dice values.
 * OnRoll1Move and OnRoll2Move copy the chosen die into the shared GameRules.diceValue before
 * reporting the move, and the GameManager flags movedForRoll1, movedForRoll2 and
 * movedForSpecialRoll decide which dice are still usable.
 */
using UnityEngine;
using System.Collections.Generic;

namespace gartaren.eleven.ludo
{
    public class PieceManager : MonoBehaviour
    {

        /// <summary>
        /// Compared with _gameManager.CurrentTurn in IsPieceTurn, and with a safe tile's occupant
        /// to block landing there.
        /// </summary>
        public GameRules.Team Team;
        /// <summary>
        /// Computer-handled pieces get their collider and button turned off in SetPieceProperties,
        /// and their clicks take the non-player branch of OnPlayPiece.
        /// </summary>
        public GameRules.TeamHandler Handler;
        /// <summary>
        /// Housed pieces ignore clicks. Sleep and Awake decide whether a roll of 5 wakes the piece
        /// and which roll button is highlighted.
        /// </summary>
        public GameRules.PieceStatus PieceStatus;

        /// <summary>
        /// Almost every method dereferences this, so SetPieceProperties must run before any turn
        /// logic.
        /// </summary>
        public GameManager _gameManager; // Object reference to the GameManager script.

        [HideInInspector]
        public int ID; // Unique identifier for the piece.
        /// <summary>
        /// Position in the team's moves list, where -1 means the piece is not on the path.
        /// OnPlayPiece adds dice values to it and uses the result to index moves.
        /// </summary>
        int index = -1;

        public UI2DSprite pieceSprite;
        public UI2DSprite pieceShadeSprite;
        public BoxCollider pieceCollider;
        public UIButton pieceButton;
        /// <summary>
        /// Shown only while the piece can be chosen this turn.
        /// </summary>
        public GameObject piecePlayableIndicator;
        /// <summary>
        /// Cleared by PutToSleep and copied into previousTile before the scale changes.
        /// </summary>
        public TileManager currentTileParent;

        public UI2DSprite piecePartOne;
        public UI2DSprite piecePartTwo;
        public UI2DSprite piecePartThree;

        /// <summary>
        /// Panel holding the two roll labels. OnPlayPiece shows it over one piece at a time, and
        /// the roll and play methods hide it again.
        /// </summary>
        public GameObject pieceMovesObject;
        /// <summary>
        /// Dimmed to alpha 0.5 with its BoxCollider off whenever its die cannot be used. Its
        /// collider is what makes the die selectable.
        /// </summary>
        public UILabel pieceMoveRoll1;
        public UILabel pieceMoveRoll2;
        public UILabel pieceRollLabel;

        /// <summary>
        /// Public flag that no method in this class reads or writes.
        /// </summary>
        public bool wasInABlockade;

        /// <summary>
        /// Sets identity and colour, then turns input off when the piece is not controlled locally
        /// by a human.
        /// </summary>
        public void SetPieceProperties(GameRules.Team pieceTeam, Color pieceColor, int pieceID, GameManager refGM, GameRules.TeamHandler pieceHandler)
        {
            this.Team = pieceTeam;
            this.pieceSprite.color = pieceColor;
            this.ID = pieceID;
            this._gameManager = refGM;
            this.Handler = pieceHandler;
            // Computer pieces never take mouse input, so their moves must come from code that
            // calls OnPlayPiece directly.
            if (this.Handler == GameRules.TeamHandler.Computer)
            {
                this.pieceCollider.enabled = false;
                this.pieceButton.enabled = false;
            }
            else if (this._gameManager._photon.IsLocalPlayer(this._gameManager.OnlineTag) == false)
            {
                this.pieceCollider.enabled = false;
                this.pieceButton.enabled = false;
            }
        }

        /// <summary>
        /// scale_75, scale_50 and scale_1 are not used in this class. scaleOne is the reset value
        /// used by PutToSleep, SetScaleOne and the move panel.
        /// </summary>
        Vector3 scale_75 = new Vector3(0.75f, 0.75f, 1f);
        Vector3 scale_50 = new Vector3(0.5f, 0.5f, 1f);
        Vector3 scale_1 = new Vector3(1f, 1f, 1f);

        Vector3 scaleOne = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// Cached in Awake. SetPlayablePiece and PiecePlayed fetch it again if it is still null.
        /// </summary>
        Transform pieceTrans;
        /// <summary>
        /// previousScale and previousTile are saved before the scale is reset, but this class never
        /// reads them back.
        /// </summary>
        Vector3 previousScale;
        TileManager previousTile;

        void Awake()
        {

            if (this.pieceTrans == null)
            {
                this.pieceTrans = this.GetComponent<Transform>();
            }

        }

        public void SetIndex(int newIndex)
        {

            this.index = newIndex;

        }

        public int GetIndex()
        {

            return this.index;

        }

        /// <summary>
        /// Set by SetPlayablePiece and SetUnplayablePiece but not read in this class.
        /// </summary>
        bool playable;

        // Callback delegate for the mouse down event. This method is called when a piece is clicked on by the user
        public void OnPlayPiece()
        {

            // A housed piece has finished and can no longer move.
            if (this.PieceStatus == GameRules.PieceStatus.Housed)
            {
                return;
            }

            // Clicks before the dice are rolled are ignored, because the dice values would be
            // stale.
            if (this._gameManager.hasRolledThisRound == false)
                return;

            // An asleep piece passes this check only while its index is -1, so only a piece that
            // is off the path can be woken.
            if (this.IsAsleep() == true && this.index != -1)
            {
                return;
            }

            // Path position to board tile table for the current team. moves[i] is used as an index
            // into _board.tiles, and -1 entries are skipped. If no team's turn matches, the list
            // stays empty.
            List<int> moves = new List<int>();
            if (_gameManager.IsBlueTurn())
            {
                moves = _gameManager._movesHandler.blueMoves;
            }
            else if (_gameManager.IsRedTurn())
            {
                moves = _gameManager._movesHandler.redMoves;
            }
            else if (_gameManager.IsGreenTurn())
            {
                moves = _gameManager._movesHandler.greenMoves;
            }
            else if (_gameManager.IsYellowTurn())
            {
                moves = _gameManager._movesHandler.yellowMoves;
            }

            // A click does nothing unless this piece's team is the one whose turn it is.
            if (IsPieceTurn())
            {
                // Waking uses up the move: status becomes Awake, input is disabled, and the
                // manager is told without any dice choice.
                if (IsAsleep() == true && _gameManager.RolledA5() == true)
                {
                    pieceCollider.enabled = false;
                    pieceButton.enabled = false;
                    this.PieceStatus = GameRules.PieceStatus.Awake;
                    _gameManager.OnPiecePlayed(this.ID);
                }
                else
                {

                    // A human piece on the player's turn may have to choose a die. Otherwise the
                    // die is picked from GameRules.diceValue below.
                    if (this.Handler != GameRules.TeamHandler.Computer && _gameManager.IsPlayerTurn())
                    {

                        // A pending special move takes priority over the normal dice and is
                        // reported as is.
                        if (_gameManager._moves.IsASpecialMove() == true && _gameManager.movedForSpecialRoll == false)
                        {
                            _gameManager.OnPiecePlayed(this.ID);
                        }
                        else if (_gameManager.movedForRoll1 == true || _gameManager.movedForRoll2 == true)
                        {
                            if (_gameManager.movedForRoll1 == true)
                            {
                                OnRoll2Move();
                            }
                            else if (_gameManager.movedForRoll2 == true)
                            {
                                OnRoll1Move();
                            }
                        }
                        else
                        {
                            // Two different dice, both below 7, with no special move, give the
                            // player a real choice, so the panel is prepared. Equal dice are
                            // handled at the final else-if.
                            if (GameRules.diceValuex1 < 7 && GameRules.diceValuex2 < 7 && GameRules.diceValuex1 != GameRules.diceValuex2 && _gameManager._moves.IsASpecialMove() == false)
                            {

                                // A die is offered only if the target stays below index 72.
                                // Example: index 68 with a 5 gives 73, so roll1 is dimmed and its
                                // collider disabled.
                                if (GameRules.diceValuex1 < 7 && this.index + GameRules.diceValuex1 < 72)
                                {

                                    this.pieceMoveRoll1.text = string.Empty + GameRules.diceValuex1;
                                    this.pieceMoveRoll1.alpha = 1f;
                                    this.pieceMoveRoll1.GetComponent<BoxCollider>().enabled = true;

                                }
                                else
                                {
                                    this.pieceMoveRoll1.text = string.Empty + GameRules.diceValuex1;
                                    this.pieceMoveRoll1.alpha = 0.5f;
                                    this.pieceMoveRoll1.GetComponent<BoxCollider>().enabled = false;

                                }

                                if (GameRules.diceValuex2 < 7 && this.index + GameRules.diceValuex2 < 72)
                                {

                                    this.pieceMoveRoll2.text = string.Empty + GameRules.diceValuex2;
                                    this.pieceMoveRoll2.alpha = 1f;
                                    this.pieceMoveRoll2.GetComponent<BoxCollider>().enabled = true;

                                }
                                else
                                {

                                    this.pieceMoveRoll2.text = string.Empty + GameRules.diceValuex2;
                                    this.pieceMoveRoll2.alpha = 0.5f;
                                    this.pieceMoveRoll2.GetComponent<BoxCollider>().enabled = false;

                                }

                                // Blockade check for die 1. Every path step from index+1 through
                                // the target is checked, and a tile holding exactly two pieces
                                // that is not Home blocks it. Example: index 10 with a 3 checks
                                // steps 11, 12 and 13.
                                int targetIndex = GameRules.diceValuex1 + this.index;

                                bool isBlocked = false;

                                // Targets at 72 or above skip the walk. Their button was already
                                // dimmed above.
                                if (targetIndex < 72)
                                {

                                    for (int i = this.index + 1; i <= targetIndex; i++)
                                    {
                                        if (moves[i] != -1 && _gameManager._board.tiles[moves[i]].tileContentParent.childCount == 2 && _gameManager._board.tiles[moves[i]].tileProperty != GameRules.TileStatus.Home)
                                        {

                                            isBlocked = true;

                                        }

                                    }

                                }

                                if (isBlocked == true)
                                {

                                    // Turn roll1 button off
                                    this.pieceMoveRoll1.alpha = 0.5f;
                                    this.pieceMoveRoll1.GetComponent<BoxCollider>().enabled = false;

                                }

                                // The flag is reset before testing die 2, so a blockade on die 1's
                                // route does not disable die 2.
                                isBlocked = false;

                                targetIndex = GameRules.diceValuex2 + this.index;

                                if (targetIndex < 72)
                                {

                                    for (int i = this.index + 1; i <= targetIndex; i++)
                                    {
                                        if (moves[i] != -1 && _gameManager._board.tiles[moves[i]].tileContentParent.childCount == 2 && _gameManager._board.tiles[moves[i]].tileProperty != GameRules.TileStatus.Home)
                                        {

                                            isBlocked = true;

                                        }

                                    }

                                }

                                if (isBlocked == true)
                                {

                                    // Turn roll2 button off
                                    this.pieceMoveRoll2.alpha = 0.5f;
                                    this.pieceMoveRoll2.GetComponent<BoxCollider>().enabled = false;

                                }
                                // see if safe zone spot is occupied by another color and disable it, if so.

                                targetIndex = GameRules.diceValuex1 + this.index;

                                // Landing is refused on a Safe tile held by one piece of another
                                // team. The childCount == 1 test comes before GetChild(0), so the
                                // child lookup only runs when a piece is there.
                                if (targetIndex < 72 && moves[targetIndex] != -1 && _gameManager._board.tiles[moves[targetIndex]].tileContentParent.childCount == 1 && _gameManager._board.tiles[moves[targetIndex]].tileContentParent.GetChild(0).GetComponent<PieceManager>().Team != this.Team && _gameManager._board.tiles[moves[targetIndex]].tileProperty == GameRules.TileStatus.Safe)
                                {

                                    this.pieceMoveRoll1.alpha = 0.5f;
                                    this.pieceMoveRoll1.GetComponent<BoxCollider>().enabled = false;

                                }

                                // Same safe-tile test for die 2's target.
                                targetIndex = GameRules.diceValuex2 + this.index;

                                if (targetIndex < 72 && moves[targetIndex] != -1 && _gameManager._board.tiles[moves[targetIndex]].tileContentParent.childCount == 1 && _gameManager._board.tiles[moves[targetIndex]].tileContentParent.GetChild(0).GetComponent<PieceManager>().Team != this.Team && _gameManager._board.tiles[moves[targetIndex]].tileProperty == GameRules.TileStatus.Safe)
                                {

                                    this.pieceMoveRoll2.alpha = 0.5f;
                                    this.pieceMoveRoll2.GetComponent<BoxCollider>().enabled = false;

                                }


                                // Teammates of the current turn's team. The final else covers
                                // yellow and also any case where no other turn check matches.
                                PieceManager[] pieces = new PieceManager[4];
                                if (_gameManager.IsBlueTurn())
                                {
                                    pieces = _gameManager._board.bluePieces;
                                }
                                else if (_gameManager.IsRedTurn())
                                {
                                    pieces = _gameManager._board.redPieces;
                                }
                                else if (_gameManager.IsGreenTurn())
                                {
                                    pieces = _gameManager._board.greenPieces;
                                }
                                else
                                {
                                    pieces = _gameManager._board.yellowPieces;
                                }

                                // First turn all pieces move board game off
                                for (int j = 0; j < 4; j++)
                                {
                                    // Hides every teammate's panel first, so at most one panel is
                                    // visible at a time.
                                    pieces[j].pieceMovesObject.SetActive(false);
                                }
                                // show move index above
                                int currentTileIndex = moves[this.index];
                                // No chosen team, or local multiplayer, uses the 48.8 height
                                // table. Each player team below uses 42.6 for its default and left
                                // cases.
                                if (_gameManager.PlayerTeam == GameRules.Team.None || _gameManager.IsLocalMultiplayer())
                                {
                                    if (currentTileIndex == 79 || currentTileIndex == 87 || currentTileIndex == 95 ||
                                        currentTileIndex == 78 || currentTileIndex == 86 || currentTileIndex == 94)
                                    {
                                        this.pieceMovesObject.transform.localPosition = new Vector3(-20f, 48.8f, 0f);
                                    }
                                    else if (currentTileIndex == 40 || currentTileIndex == 32 || currentTileIndex == 24 ||
                                             currentTileIndex == 41 || currentTileIndex == 33 || currentTileIndex == 25)
                                    {
                                        this.pieceMovesObject.transform.localPosition = new Vector3(20f, 48.8f, 0f);
                                    }
                                    else
                                    {

                                        // Only the default branches reset the panel scale. The
                                        // shifted branches keep whatever scale it already had.
                                        this.pieceMovesObject.transform.localScale = this.scaleOne;
                                        this.pieceMovesObject.transform.localPosition = new Vector3(0f, 48.8f, 0f);
                                    }
                                }
                                else if (_gameManager.PlayerTeam == GameRules.Team.Red)
                                {
                                    if (currentTileIndex == 18 || currentTileIndex == 19 || currentTileIndex == 20 ||
                                        currentTileIndex == 21 || currentTileIndex == 22 || currentTileIndex == 23)
                                    {
                                        this.pieceMovesObject.transform.localPosition = new Vector3(-20f, 42.6f, 0f);
                                    }
                                    else if (currentTileIndex == 79 || currentTileIndex == 87 || currentTileIndex == 95 ||
                                             currentTileIndex == 78 || currentTileIndex == 86 || currentTileIndex == 94)
                                    {
                                        this.pieceMovesObject.transform.localPosition = new Vector3(20f, 48.8f, 0f);
                                    }

                                    else
                                    {
                                        this.pieceMovesObject.transform.localScale = this.scaleOne;
                                        this.pieceMovesObject.transform.localPosition = new Vector3(0f, 42.6f, 0f);
                                    }
                                }
                                else if (_gameManager.PlayerTeam == GameRules.Team.Green)
                                {
                                    if (currentTileIndex == 41 || currentTileIndex == 33 || currentTileIndex == 25 ||
                                        currentTileIndex == 40 || currentTileIndex == 32 || currentTileIndex == 24)
                                    {
                                        this.pieceMovesObject.transform.localPosition = new Vector3(-20f, 42.6f, 0f);
                                    }
                                    else if (currentTileIndex == 79 || currentTileIndex == 87 || currentTileIndex == 95 ||
                                             currentTileIndex == 78 || currentTileIndex == 86 || currentTileIndex == 94)
                                    {
                                        this.pieceMovesObject.transform.localPosition = new Vector3(20f, 48.8f, 0f);
                                    }

                                    else
                                    {
                                        this.pieceMovesObject.transform.localScale = this.scaleOne;
                                        this.pieceMovesObject.transform.localPosition = new Vector3(0f, 42.6f, 0f);
                                    }
                                }
                                else if (_gameManager.PlayerTeam == GameRules.Team.Yellow)
                                {
                                    if (currentTileIndex == 51 || currentTileIndex == 52 || currentTileIndex == 53 ||
                                        currentTileIndex == 48 || currentTileIndex == 49 || currentTileIndex == 50)
                                    {
                                        this.pieceMovesObject.transform.localPosition = new Vector3(-20f, 42.6f, 0f);
                                    }
                                    else if (currentTileIndex == 21 || currentTileIndex == 22 || currentTileIndex == 23 ||
                                             currentTileIndex == 18 || currentTileIndex == 19 || currentTileIndex == 20)
                                    {
                                        this.pieceMovesObject.transform.localPosition = new Vector3(20f, 48.8f, 0f);
                                    }
                                    else
                                    {
                                        this.pieceMovesObject.transform.localScale = this.scaleOne;
                                        this.pieceMovesObject.transform.localPosition = new Vector3(0f, 42.6f, 0f);
                                    }
                                }
                                // Then turn on
                                this.pieceMovesObject.SetActive(true);
                            }
                            else if (GameRules.diceValuex1 == GameRules.diceValuex2 && _gameManager.movedForRoll1 == false && _gameManager.movedForRoll2 == false && _gameManager._moves.IsASpecialMove() == false)
                            {
                                // do another move with one of the rolls.
                                OnRoll1Move();
                            }
                        }
                    }
                    else
                    {

                        // The die is chosen by matching the preset GameRules.diceValue. Example:
                        // dice 2 and 6 with diceValue 6 fail the first test because 6 ≠ 2, and the
                        // second test picks OnRoll2Move.
                        if (_gameManager.movedForRoll1 == false && _gameManager._moves.IsASpecialMove() == false && GameRules.diceValue == GameRules.diceValuex1)
                        {
                            OnRoll1Move();
                        }
                        else if (_gameManager.movedForRoll2 == false && _gameManager._moves.IsASpecialMove() == false && GameRules.diceValue == GameRules.diceValuex2)
                        {
                            OnRoll2Move();
                        }
                        else if (_gameManager.movedForSpecialRoll == false && _gameManager._moves.IsASpecialMove() == true)
                        {
                            pieceCollider.enabled = false;
                            pieceButton.enabled = false;
                            _gameManager.OnPiecePlayed(this.ID);
                        }
                    }

                }
            }

        }

        /// <summary>
        /// diceValue must be set before OnPiecePlayed so the shared value holds the chosen die.
        /// Input is then disabled so the same piece cannot be submitted twice.
        /// </summary>
        public void OnRoll1Move()
        {
            GameRules.diceValue = GameRules.diceValuex1;
            pieceMovesObject.SetActive(false);
            pieceCollider.enabled = false;
            pieceButton.enabled = false;
            _gameManager.OnPiecePlayed(this.ID);
        }
        /// <summary>
        /// Same as OnRoll1Move but commits diceValuex2.
        /// </summary>
        public void OnRoll2Move()
        {
            GameRules.diceValue = GameRules.diceValuex2;
            pieceMovesObject.SetActive(false);
            pieceCollider.enabled = false;
            pieceButton.enabled = false;
            _gameManager.OnPiecePlayed(this.ID);
        }

        public bool IsAsleep()
        {

            if (this.PieceStatus == GameRules.PieceStatus.Sleep)
            {

                return true;

            }
            else
            {

                return false;

            }

        }

        public bool IsAwake()
        {

            if (this.PieceStatus == GameRules.PieceStatus.Awake)
            {

                return true;

            }
            else
            {

                return false;

            }

        }

        /// <summary>
        /// True when the piece's Team equals the manager's CurrentTurn.
        /// </summary>
        public bool IsPieceTurn()
        {

            if (this.Team == _gameManager.CurrentTurn)
            {

                return true;

            }
            else
            {

                return false;

            }

        }

        /// <summary>
        /// Returns the piece to sleep at normal scale with no tile parent. index is not changed
        /// here, so a caller must call SetIndex(-1) if the early check in OnPlayPiece should pass
        /// later.
        /// </summary>
        public void PutToSleep()
        {

            PieceStatus = GameRules.PieceStatus.Sleep;
            this.pieceTrans.localScale = scaleOne;
            this.currentTileParent = null;

        }

        // Mark the piece as playable and set up its roll buttons
        public void SetPlayablePiece()
        {
            // Turns input back on even for pieces that SetPieceProperties disabled, so callers
            // decide which pieces get it.
            piecePlayableIndicator.SetActive(true);
            pieceCollider.enabled = true;
            pieceButton.enabled = true;

            playable = true;

            // The transform is needed right away for previousScale, so it is fetched in case Awake
            // has not run yet.
            if (this.pieceTrans == null)
            {

                this.pieceTrans = this.GetComponent<Transform>();

            }

            this.previousTile = this.currentTileParent;
            this.previousScale = this.pieceTrans.localScale;

            // Shows both dice as "first,second", for example "5,2".
            pieceRollLabel.text = GameRules.diceValuex1 + "," + GameRules.diceValuex2;

            // A die already used is dimmed with its collider off. An unused die has its collider
            // turned on, and its alpha is set below.
            if (_gameManager.movedForRoll1 == true)
            {

                this.pieceMoveRoll1.alpha = 0.5f;
                this.pieceMoveRoll1.text = string.Empty + GameRules.diceValuex1;
                this.pieceMoveRoll1.GetComponent<BoxCollider>().enabled = false;

            }
            else
            {
                this.pieceMoveRoll1.text = string.Empty + GameRules.diceValuex1;
                this.pieceMoveRoll1.GetComponent<BoxCollider>().enabled = true;
            }

            if (_gameManager.movedForRoll2 == true)
            {

                this.pieceMoveRoll2.alpha = 0.5f;
                this.pieceMoveRoll2.text = string.Empty + GameRules.diceValuex2;
                this.pieceMoveRoll2.GetComponent<BoxCollider>().enabled = false;


            }
            else
            {
                this.pieceMoveRoll2.text = string.Empty + GameRules.diceValuex2;
                this.pieceMoveRoll2.GetComponent<BoxCollider>().enabled = true;
            }

            // An asleep piece highlights a single die: die 1 when it shows 5, otherwise die 2.
            // Example: 5 and 2 highlights roll1 and dims roll2. Only alpha changes here, and the
            // colliders keep the state set above.
            if (IsAsleep() == true)
            {

                if (GameRules.diceValuex1 == 5)
                {

                    // Set roll 2 button off
                    this.pieceMoveRoll2.alpha = 0.5f;
                    this.pieceMoveRoll1.alpha = 1f;

                }
                else
                {

                    // Set roll 1 button off
                    this.pieceMoveRoll1.alpha = 0.5f;
                    this.pieceMoveRoll2.alpha = 1f;

                }

            }
            else
            {

                // Both labels go to full alpha here, including one dimmed above for a used die.
                // That die's collider stays off, so it still cannot be picked.
                this.pieceMoveRoll1.alpha = 1f;
                this.pieceMoveRoll2.alpha = 1f;

            }

        }

        public void SetUnplayablePiece()
        {

            // Removes the indicator and all input for pieces that cannot move this turn.
            piecePlayableIndicator.SetActive(false);
            pieceCollider.enabled = false;
            pieceButton.enabled = false;

            playable = false;

        }

        // Piece has been played this round, disable input to gameobject sprite
        public void PiecePlayed()
        {

            // Unlike SetUnplayablePiece, this also hides the move panel but leaves playable
            // unchanged.
            piecePlayableIndicator.SetActive(false);
            pieceMovesObject.SetActive(false);

            pieceButton.enabled = false;
            pieceCollider.enabled = false;

            if (this.pieceTrans == null)
            {

                this.pieceTrans = this.GetComponent<Transform>();

            }

        }

        /// <summary>
        /// Saves the current tile and scale, then resets to full scale. It relies on pieceTrans
        /// already being cached by Awake or an earlier call.
        /// </summary>
        public void SetScaleOne()
        {
            this.previousTile = this.currentTileParent;
            this.previousScale = this.pieceTrans.localScale;
            this.pieceTrans.localScale = scaleOne;
        }

    }

}
