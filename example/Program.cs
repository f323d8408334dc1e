// The start: loads the scene with Blue as this device's human side and the other three played by
// the computer, hands over rolls and clicks, and prints what a player would see after each step.
using System;
using gartaren.eleven.ludo;

/// <summary>
/// Drives one scripted round through the real turn code. Each side acts only when OnDiceRolled is
/// called, and Blue also on Scene clicks and presses, so the calls below run in turn order: Blue,
/// Red, Green, Yellow. Traced: Blue's 5 enters a piece on tile 4, and its 3 walks it to tile 7.
/// Red's computer side enters a piece and walks the 2 to tile 23. Green and Yellow pass, having no
/// 5 and nothing awake. Blue's 4 then takes its piece from index 3 to 7, tile 11.
/// </summary>
static class Program
{
    static void Main()
    {
        GameRules.TeamHandler human = GameRules.TeamHandler.Human;
        GameRules.TeamHandler computer = GameRules.TeamHandler.Computer;
        Scene scene = new Scene(GameRules.Team.Blue, human, computer, computer, computer);
        PieceManager blue = scene.Pieces[0];

        scene.Game.OnDiceRolled(5, 3);
        Show(scene, "Blue rolls 5 and 3");
        scene.Click(blue);
        Show(scene, "Blue clicks its first piece: it enters on its start tile");
        scene.Click(blue);
        Show(scene, "Blue clicks it again: it walks the 3");

        scene.Game.OnDiceRolled(5, 2);
        Show(scene, "Red (computer) rolls 5 and 2");
        scene.Game.OnDiceRolled(3, 4);
        Show(scene, "Green (computer) rolls 3 and 4");
        scene.Game.OnDiceRolled(6, 1);
        Show(scene, "Yellow (computer) rolls 6 and 1");

        scene.Game.OnDiceRolled(4, 2);
        Show(scene, "Blue rolls 4 and 2");
        scene.Click(blue);
        Show(scene, "Blue clicks its first piece: the two roll buttons show");
        scene.Press(blue, 1);
        Show(scene, "Blue presses the roll button 4");
    }

    static void Show(Scene scene, string step)
    {
        Console.WriteLine(step);
        foreach (PieceManager piece in scene.Pieces)
        {
            // Sleeping pieces that cannot be played are skipped. The tile shown is the piece's
            // place in Board.tiles, which is -1 while currentTileParent is null.
            if (piece.GetIndex() != -1 || piece.piecePlayableIndicator.activeSelf == true)
            {
                Console.WriteLine("  piece {0} ({1}): {2}, path index {3}, tile {4}, playable {5}, roll label {6}",
                    piece.ID, piece.Team, piece.PieceStatus, piece.GetIndex(), Array.IndexOf(scene.Board.tiles, piece.currentTileParent),
                    piece.piecePlayableIndicator.activeSelf, piece.pieceRollLabel.text ?? "-");
            }
            if (piece.pieceMovesObject.activeSelf == true)
            {
                foreach (UILabel button in new[] { piece.pieceMoveRoll1, piece.pieceMoveRoll2 })
                {
                    Console.WriteLine("    roll button {0}: alpha {1}, can be pressed {2}", button.text, button.alpha, button.GetComponent<UnityEngine.BoxCollider>().enabled);
                }
            }
        }
        Console.WriteLine("  turn: " + scene.Game.CurrentTurn);
    }
}
