/*
 * Checks the game through the Scene harness. Each test builds a fresh scene, whose constructor has
 * already run GameManager.Start, then drives it only through OnDiceRolled, Click and Press. Place
 * skips the walk and sets a piece awake on a path tile. It picks the path from CurrentTurn, so any
 * change of turn must come first, and pieces of other sides placed during Blue's turn are placed
 * by Blue's path. Expected indices are path indices: Blue's index i is tile 4 + i up to 63, then
 * 68 + (i - 64); Red's is (21 + i) % 68.
 */
using System.Collections.Generic;
using UnityEngine;
using gartaren.eleven.ludo;
using Xunit;

// One class, so that the tests, which share GameRules' static dice, run one at a time.
public class GameTests
{
    static readonly GameRules.TeamHandler Human = GameRules.TeamHandler.Human;
    static readonly GameRules.TeamHandler Computer = GameRules.TeamHandler.Computer;

    // Blue is this device's human side; the others are played by the computer.
    static Scene NewScene()
    {
        return new Scene(GameRules.Team.Blue, Human, Computer, Computer, Computer);
    }

    // Puts a piece awake on the tile at this index of the path of the side to move.
    static void Place(Scene scene, PieceManager piece, int index)
    {
        MovesHandler paths = scene.Game._movesHandler;
        List<int> moves = new[] { paths.blueMoves, paths.redMoves, paths.greenMoves, paths.yellowMoves }[(int)scene.Game.CurrentTurn - 1];
        TileManager tile = scene.Board.tiles[moves[index]];
        piece.PieceStatus = GameRules.PieceStatus.Awake;
        piece.SetIndex(index);
        piece.transform.SetParent(tile.tileContentParent);
        piece.currentTileParent = tile;
    }

    static bool Open(UILabel rollButton)
    {
        return rollButton.GetComponent<BoxCollider>().enabled;
    }

    // Rolls, clicks the piece and tells which of its two roll buttons can be pressed.
    static (bool, bool) Buttons(Scene scene, PieceManager piece, int roll1, int roll2)
    {
        scene.Game.OnDiceRolled(roll1, roll2);
        scene.Click(piece);
        Assert.True(piece.pieceMovesObject.activeSelf);
        return (Open(piece.pieceMoveRoll1), Open(piece.pieceMoveRoll2));
    }

    [Fact]
    public void StartSetsUpEachPieceAndOnlyHumanPiecesGetInput()
    {
        Scene scene = NewScene();
        PieceManager blue = scene.Pieces[1];
        PieceManager yellow = scene.Pieces[15];
        // Start numbers pieces 4 * side + slot, so scene piece 1 is Blue's second, with ID 1. A
        // computer side's pieces are expected to have neither collider nor button, so Scene.Click
        // ignores them.
        Assert.Equal((GameRules.Team.Blue, 1, Human, true, true), (blue.Team, blue.ID, blue.Handler, blue.pieceCollider.enabled, blue.pieceButton.enabled));
        Assert.Equal(Color.blue, blue.pieceSprite.color);
        Assert.Equal((GameRules.Team.Yellow, 15, Computer, false, false), (yellow.Team, yellow.ID, yellow.Handler, yellow.pieceCollider.enabled, yellow.pieceButton.enabled));
    }

    [Fact]
    public void AnOnlinePlayerGetsInputOnlyOnItsOwnDevice()
    {
        Scene scene = NewScene();
        PieceManager piece = scene.Pieces[0];
        // With LocalTag set, IsLocalPlayer holds only for an equal tag. The test expects
        // SetPieceProperties, called again, to turn input on or off to match.
        scene.Game._photon.LocalTag = "this device";
        scene.Game.OnlineTag = "this device";
        piece.SetPieceProperties(GameRules.Team.Blue, Color.blue, 0, scene.Game, Human);
        Assert.True(piece.pieceCollider.enabled);
        scene.Game.OnlineTag = "another device";
        piece.SetPieceProperties(GameRules.Team.Blue, Color.blue, 0, scene.Game, Human);
        Assert.False(piece.pieceCollider.enabled || piece.pieceButton.enabled);
    }

    [Fact]
    public void ARollMarksThePlayablePiecesAndClosesAUsedDie()
    {
        Scene scene = NewScene();
        PieceManager first = scene.Pieces[0];
        PieceManager second = scene.Pieces[1];
        // Every Blue piece sleeps, and the unused 5 on roll 2 makes RolledA5 true, so all four are
        // marked. The label shows both dice, and roll 1, the 3, is expected dimmed to 0.5.
        scene.Game.OnDiceRolled(3, 5);
        Assert.True(second.piecePlayableIndicator.activeSelf && second.pieceCollider.enabled && second.pieceButton.enabled);
        Assert.Equal("3,5", second.pieceRollLabel.text);
        Assert.Equal((0.5f, 1f), (second.pieceMoveRoll1.alpha, second.pieceMoveRoll2.alpha));

        // The click enters the piece on the 5, and UseDie spends roll 2, since roll 1 does not
        // show 5. With no 5 left, RolledA5 is false: the second piece loses its mark and input,
        // and the first keeps only roll 1 open.
        scene.Click(first);
        Assert.False(second.piecePlayableIndicator.activeSelf || second.pieceCollider.enabled || second.pieceButton.enabled);
        Assert.Equal((true, false), (Open(first.pieceMoveRoll1), Open(first.pieceMoveRoll2)));
    }

    [Fact]
    public void ASleepingPieceWakesOnA5AndASecondCannotEnterOnTheOtherDie()
    {
        Scene scene = NewScene();
        PieceManager piece = scene.Pieces[0];
        // Here UseDie(5) matches roll 1, so roll 1 is spent and diceValue becomes 3. Blue's index
        // 0 is tile 4, a Safe tile.
        scene.Game.OnDiceRolled(5, 3);
        scene.Click(piece);
        Assert.Equal((true, 0, scene.Board.tiles[4]), (piece.IsAwake(), piece.GetIndex(), piece.currentTileParent));
        Assert.Same(scene.Board.tiles[4].tileContentParent, piece.transform.parent);
        Assert.Equal((true, 3), (scene.Game.movedForRoll1, GameRules.diceValue));

        Assert.False(scene.Game.RolledA5());
        // With the only 5 spent, the other sleeping pieces are unplayable, so this click changes
        // nothing.
        scene.Click(scene.Pieces[1]);
        Assert.True(scene.Pieces[1].IsAsleep());
    }

    [Fact]
    public void TwoDifferentDiceShowTheRollButtonsAboveThePiece()
    {
        Scene scene = NewScene();
        // PlayerTeam None with localMultiplayer keeps IsPlayerTurn true for any side. The expected
        // panel position is the one for this shared view.
        scene.Game.PlayerTeam = GameRules.Team.None;
        scene.Game.localMultiplayer = true;
        PieceManager piece = scene.Pieces[0];
        Place(scene, piece, 10);
        Assert.Equal((true, true), Buttons(scene, piece, 4, 2));
        Assert.Equal(("4", 1f, "2", 1f), (piece.pieceMoveRoll1.text, piece.pieceMoveRoll1.alpha, piece.pieceMoveRoll2.text, piece.pieceMoveRoll2.alpha));
        Assert.Equal(new Vector3(0f, 48.8f, 0f), piece.pieceMovesObject.transform.localPosition);
    }

    [Fact]
    public void TheMovesPanelIsPlacedForAPlayersView()
    {
        Scene scene = new Scene(GameRules.Team.Red, Computer, Human, Computer, Computer);
        // CurrentTurn is set before Place so that Red's path is used: Red index 2 is tile 23.
        // Blue's turn is skipped, so no roll ever comes for it.
        scene.Game.CurrentTurn = GameRules.Team.Red;
        PieceManager piece = scene.Pieces[4];
        Place(scene, piece, 2);
        Buttons(scene, piece, 4, 2);
        // For Red's own view, the expected panel position differs from the shared view's.
        Assert.Equal(new Vector3(-20f, 42.6f, 0f), piece.pieceMovesObject.transform.localPosition);
    }

    [Fact]
    public void RollButtonsCloseAtTheEndOfThePathOnABlockadeAndOnASafeTileHeldByAnotherSide()
    {
        // From index 68 a 4 reaches 72; a 3 lands on Home, where two pieces never block.
        Scene scene = NewScene();
        // Index 71 is tile 75, Blue's Home, and index 68 is tile 72.
        Place(scene, scene.Pieces[1], 71);
        Place(scene, scene.Pieces[2], 71);
        Place(scene, scene.Pieces[0], 68);
        Assert.Equal((false, true), Buttons(scene, scene.Pieces[0], 4, 3));
        Assert.Equal(0.5f, scene.Pieces[0].pieceMoveRoll1.alpha);

        // From index 5 a 2 lands on a Safe tile held by one Red piece; a 6 passes two Red pieces.
        scene = NewScene();
        Place(scene, scene.Pieces[0], 5);
        // CurrentTurn is still Blue, so Place uses Blue's path: this Red piece sits on tile 11,
        // which is Safe, and the next two on tile 13. Blue's piece at index 5 is on tile 9.
        Place(scene, scene.Pieces[4], 7);
        Place(scene, scene.Pieces[5], 9);
        Place(scene, scene.Pieces[6], 9);
        Assert.Equal((false, false), Buttons(scene, scene.Pieces[0], 2, 6));

        // A Safe tile held by a piece of the same side stays open.
        scene = NewScene();
        Place(scene, scene.Pieces[0], 5);
        Place(scene, scene.Pieces[1], 7);
        // A single piece of the same side on Safe tile 11 leaves the 2 open. The 6, to index 11,
        // passes no pair of pieces.
        Assert.Equal((true, true), Buttons(scene, scene.Pieces[0], 2, 6));
    }

    [Fact]
    public void PressingARollButtonWalksThatDie()
    {
        Scene scene = NewScene();
        PieceManager piece = scene.Pieces[0];
        Place(scene, piece, 10);
        Buttons(scene, piece, 4, 2);
        // Press sends OnRoll2Move, and the expected walk is the 2, not the 4 that OnDiceRolled
        // left in diceValue: 10 + 2 = 12, tile 16. UseDie(2) does not match roll 1's 4, so roll 2
        // is marked used.
        scene.Press(piece, 2);
        Assert.Equal((12, scene.Board.tiles[16]), (piece.GetIndex(), piece.currentTileParent));
        Assert.Equal((false, true), (scene.Game.movedForRoll1, scene.Game.movedForRoll2));
        Assert.False(piece.pieceMovesObject.activeSelf);
    }

    [Fact]
    public void AClickPlaysTheUnusedDieOrRoll1OfDoublesAtOnce()
    {
        Scene scene = NewScene();
        PieceManager piece = scene.Pieces[0];
        Place(scene, piece, 10);
        Buttons(scene, piece, 4, 2);
        // Roll 1 takes the piece to 14 and leaves 2 in diceValue. With one die left, the click
        // plays it at once, to 16. With both dice used and no bonus owed, the turn passes to Red
        // and stays there, since nothing rolls for it.
        scene.Press(piece, 1);
        scene.Click(piece);
        Assert.Equal(16, piece.GetIndex());
        Assert.Equal(GameRules.Team.Red, scene.Game.CurrentTurn);

        scene = NewScene();
        piece = scene.Pieces[0];
        Place(scene, piece, 10);
        // With doubles, UseDie matches roll 1 first: 10 + 3 = 13. The moves panel stays hidden.
        scene.Game.OnDiceRolled(3, 3);
        scene.Click(piece);
        Assert.Equal((13, true, false), (piece.GetIndex(), scene.Game.movedForRoll1, piece.pieceMovesObject.activeSelf));
    }

    [Fact]
    public void ACaptureSendsThePieceToSleepAndGettingHomeHousesIt()
    {
        Scene scene = NewScene();
        PieceManager blue = scene.Pieces[0];
        PieceManager nearHome = scene.Pieces[1];
        PieceManager red = scene.Pieces[4];
        // All three go on Blue's path: blue on tile 14, nearHome on tile 73, and red on tile 18, a
        // Normal tile.
        Place(scene, blue, 10);
        Place(scene, nearHome, 69);
        Place(scene, red, 14);
        Buttons(scene, blue, 4, 2);
        // 10 + 4 lands on tile 18, which holds one piece of another side. That piece is captured
        // and goes back under the board, and a bonus of 20 is owed.
        scene.Press(blue, 1);
        Assert.Equal((true, -1, scene.Board.transform), (red.IsAsleep(), red.GetIndex(), red.transform.parent));
        Assert.Equal(20, scene.Game._moves.specialMove);
        // The owed 20 is walked before the remaining die: 14 + 20 = 34, and specialMove drops back
        // to 0.
        scene.Click(blue);
        Assert.Equal((34, false), (blue.GetIndex(), scene.Game._moves.IsASpecialMove()));

        // nearHome walks the remaining 2, from 69 to 71. That is Home, so it is housed and 10 is
        // owed. Both dice are now used, but the owed bonus keeps the turn.
        scene.Click(nearHome);
        Assert.Equal((GameRules.PieceStatus.Housed, 71, 10), (nearHome.PieceStatus, nearHome.GetIndex(), scene.Game._moves.specialMove));
        // Called directly, past the Click guard, the housed piece is still expected neither to
        // move nor to spend the bonus.
        nearHome.OnPlayPiece();
        Assert.Equal((71, 10), (nearHome.GetIndex(), scene.Game._moves.specialMove));
        // The 10 takes blue from 34 to 44. Nothing is left, so the turn passes.
        scene.Click(blue);
        Assert.Equal((44, GameRules.Team.Red), (blue.GetIndex(), scene.Game.CurrentTurn));
    }

    [Fact]
    public void NoCaptureOnASafeTileAndAMovePastTheEndIsLost()
    {
        Scene scene = NewScene();
        Place(scene, scene.Pieces[0], 3);
        Place(scene, scene.Pieces[1], 68);
        Place(scene, scene.Pieces[4], 7);
        scene.Game.OnDiceRolled(4, 4);
        // Doubles play roll 1 at once: 3 + 4 = 7, tile 11. That tile is Safe, so the Red piece
        // there stays awake and the tile holds both pieces.
        scene.Click(scene.Pieces[0]);
        Assert.Equal((true, 2), (scene.Pieces[4].IsAwake(), scene.Board.tiles[11].tileContentParent.childCount));
        // 68 + 4 = 72 is past the path's last index, 71, so the move is lost. UseDie still spends
        // roll 2, and the turn ends.
        scene.Click(scene.Pieces[1]);
        Assert.Equal((68, GameRules.Team.Red), (scene.Pieces[1].GetIndex(), scene.Game.CurrentTurn));
    }

    [Fact]
    public void AComputerSidePlaysByItself()
    {
        Scene scene = NewScene();
        scene.Game.CurrentTurn = GameRules.Team.Red;
        // Red's sleeping pieces are playable on the 5, and the computer plays the first at once.
        // It enters, then plays again on the 2, to Red index 2, tile 23. With both dice used, the
        // turn passes to Green and stops there, since no roll comes.
        scene.Game.OnDiceRolled(5, 2);
        PieceManager red = scene.Pieces[4];
        Assert.Equal((GameRules.PieceStatus.Awake, 2, scene.Board.tiles[23]), (red.PieceStatus, red.GetIndex(), red.currentTileParent));
        Assert.Equal(GameRules.Team.Green, scene.Game.CurrentTurn);
    }

    [Fact]
    public void NoClickCountsBeforeARollAndASideWithNothingToMovePasses()
    {
        Scene scene = new Scene(GameRules.Team.Blue, Human, Human, Computer, Computer);
        // Blue has no awake piece and no 5, so ShowPlayablePieces finds none. EndTurn passes to
        // Red and clears hasRolledThisRound.
        scene.Game.OnDiceRolled(3, 4);
        Assert.Equal((GameRules.Team.Red, false), (scene.Game.CurrentTurn, scene.Game.hasRolledThisRound));
        // Red is a human side here but has not rolled, so the click is expected to leave its piece
        // at -1.
        scene.Click(scene.Pieces[4]);
        Assert.Equal(-1, scene.Pieces[4].GetIndex());
    }

    [Fact]
    public void ScaleAndQueries()
    {
        Scene scene = NewScene();
        PieceManager piece = scene.Pieces[0];
        piece.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        piece.SetScaleOne();
        Assert.Equal(new Vector3(1f, 1f, 1f), piece.transform.localScale);

        Place(scene, piece, 3);
        piece.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        // PutToSleep is expected to clear the tile and restore the scale as well.
        piece.PutToSleep();
        Assert.Equal((true, false, null, new Vector3(1f, 1f, 1f)), (piece.IsAsleep(), piece.IsAwake(), piece.currentTileParent, piece.transform.localScale));
        // IsPieceTurn is expected true only for pieces of the side to move, which is still Blue.
        Assert.Equal((true, false), (piece.IsPieceTurn(), scene.Pieces[4].IsPieceTurn()));
    }
}
