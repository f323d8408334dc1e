// The engine's and the editor's part, which Unity would do: builds the scene, wires it as the
// inspector would, sends Start, and turns clicks into the calls NGUI would make.
using UnityEngine;
using gartaren.eleven.ludo;

public class Scene
{
    public GameManager Game;
    public BoardManager Board;
    public PieceManager[] Pieces = new PieceManager[16]; // Blue 0..3, Red 4..7, Green 8..11, Yellow 12..15.

    /// <summary>
    /// Loads the scene for this device's side (None for a shared view) and each side's handler,
    /// Blue..Yellow.
    /// </summary>
    public Scene(GameRules.Team playerTeam, params GameRules.TeamHandler[] handlers)
    {
        GameObject manager = new GameObject("GameManager");
        this.Game = manager.AddComponent<GameManager>();
        this.Game._photon = manager.AddComponent<PhotonManager>();
        this.Game._movesHandler = manager.AddComponent<MovesHandler>();
        this.Game._moves = manager.AddComponent<Moves>();
        this.Board = new GameObject("Board").AddComponent<BoardManager>();
        this.Game._board = this.Board;
        this.Game.PlayerTeam = playerTeam;
        this.Game.teamHandlers = handlers;

        PieceManager[][] sides = { this.Board.bluePieces, this.Board.redPieces, this.Board.greenPieces, this.Board.yellowPieces };
        for (int i = 0; i < this.Pieces.Length; i++)
        {
            PieceManager piece = new GameObject("Piece" + i).AddComponent<PieceManager>();
            piece.transform.SetParent(this.Board.transform);
            piece.pieceCollider = piece.gameObject.AddComponent<BoxCollider>();
            piece.pieceButton = piece.gameObject.AddComponent<UIButton>();
            piece.pieceSprite = Child(piece.transform, "Sprite").AddComponent<UI2DSprite>();
            piece.pieceShadeSprite = Child(piece.transform, "Shade").AddComponent<UI2DSprite>();
            piece.piecePartOne = Child(piece.transform, "PartOne").AddComponent<UI2DSprite>();
            piece.piecePartTwo = Child(piece.transform, "PartTwo").AddComponent<UI2DSprite>();
            piece.piecePartThree = Child(piece.transform, "PartThree").AddComponent<UI2DSprite>();
            piece.piecePlayableIndicator = Child(piece.transform, "Playable");
            piece.piecePlayableIndicator.SetActive(false);
            piece.pieceRollLabel = Child(piece.transform, "RollLabel").AddComponent<UILabel>();
            piece.pieceMovesObject = Child(piece.transform, "Moves");
            piece.pieceMovesObject.SetActive(false);
            piece.pieceMoveRoll1 = Child(piece.pieceMovesObject.transform, "Roll1").AddComponent<UILabel>();
            piece.pieceMoveRoll1.gameObject.AddComponent<BoxCollider>();
            piece.pieceMoveRoll2 = Child(piece.pieceMovesObject.transform, "Roll2").AddComponent<UILabel>();
            piece.pieceMoveRoll2.gameObject.AddComponent<BoxCollider>();
            sides[i / 4][i % 4] = piece;
            this.Pieces[i] = piece;
        }

        manager.SendMessage("Start");
    }

    static GameObject Child(Transform parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent);
        return child;
    }

    /// <summary>
    /// A click on a piece reaches it only while its collider and button are on.
    /// </summary>
    public void Click(PieceManager piece)
    {
        if (piece.pieceCollider.enabled == true && piece.pieceButton.enabled == true)
        {
            piece.OnPlayPiece();
        }
    }

    /// <summary>
    /// A press on roll button 1 or 2 reaches the piece only while the button's collider is on and
    /// the moves object is shown.
    /// </summary>
    public void Press(PieceManager piece, int roll)
    {
        UILabel button = roll == 1 ? piece.pieceMoveRoll1 : piece.pieceMoveRoll2;
        if (button.GetComponent<BoxCollider>().enabled == true && piece.pieceMovesObject.activeSelf == true)
        {
            piece.gameObject.SendMessage(roll == 1 ? "OnRoll1Move" : "OnRoll2Move");
        }
    }
}
