/*
 * Drives level 2 through hover, drag and button commands, then checks both the returned screen
 * text and the live troops in GameManager.inst. Start.Run restarts the program and replays its
 * commands. Play.Run continues from whatever state the previous call left, so the order of calls
 * inside each test matters. The tests cover spawning, hover feedback, dragging by the current
 * player, undo within a turn and the fight at turn end.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Scene 2: Knight, Archer, Giant on (0, 0), (0, 2), (0, 4), dragged by player 1; Zombie, Ghoul, Brute
/// on (6, 0), (6, 2), (6, 4).
/// </summary>
public class DragTests
{
    const string Level = "press Level 2";

    [Fact]
    public void EachTeamSpawnsOnItsSpawnPoints()
    {
        string screen = Start.Run(Level);

        Assert.Contains("Knight/art (0, 0) knight", screen);
        Assert.Contains("Brute/art (6, 4) brute", screen);
        GameObject giant = GameManager.inst.teams[0][2];
        Assert.Equal("Giant", giant.name);
        // Team 1 troops sit on layer 7 and team 2 troops on layer 8.
        Assert.Equal(7, giant.layer);
        Assert.Equal(8, GameManager.inst.Team2[0].layer);
        Assert.Equal(2, giant.GetComponent<BoxCollider2D>().size.x);
        Assert.Equal("4", giant.GetComponent<Troop_Object>().HealthText.GetComponent<TMPro.TextMeshPro>().text);
    }

    [Fact]
    public void HoveringATroopShowsItsHealthAndTheMoveCursor()
    {
        string screen = Start.Run(Level, "hover 0 0");
        Assert.Contains("Knight/health (0, 0) \"3\"", screen);
        Assert.EndsWith("cursor: MoveCursor", screen);

        // Play.Run keeps the hover from the previous call, so moving to the empty cell (3, 3) is
        // what removes the health label and resets the cursor.
        screen = Play.Run("hover 3 3");
        Assert.DoesNotContain("health", screen);
        Assert.EndsWith("cursor: DefaultCursor", screen);
    }

    [Fact]
    public void TheCursorFollowsThePointer()
    {
        string screen = Start.Run(Level, "hover 3 4");

        Assert.Contains("Cursor (3, 4)", screen);
        Assert.Equal(new Vector3Int(3, 4, 0), GameObject.Find("Cursor").GetComponent<Mouse>().currentTile);
    }

    [Fact]
    public void DraggingMovesTheCurrentPlayersTroopWithItsArt()
    {
        string screen = Start.Run(Level, "drag 0 0 3 0", "drag 6 0 5 0");

        Assert.Contains("Knight/art (3, 0)", screen);
        // The knight lands at its cell centre (3.5, .5) with z -.05. The second drag, on a team 2
        // troop during player 1's turn, leaves the zombie at (6.5, .5).
        Assert.True(GameManager.inst.teams[0][0].transform.position == new Vector3(3.5f, .5f, -.05f));
        Assert.Contains("Zombie/art (6, 0)", screen);
        Assert.True(GameManager.inst.teams[1][0].transform.position == new Vector3(6.5f, .5f));
    }

    [Fact]
    public void UndoPutsTheLastDraggedTroopBackUntilTheTurnEnds()
    {
        // Undo reverts only the latest drag, the archer's, so the knight stays at (3, 0).
        string screen = Start.Run(Level, "drag 0 0 3 0", "drag 0 2 3 3", "press Undo");
        Assert.Contains("Knight/art (3, 0)", screen);
        Assert.Contains("Archer/art (0, 2)", screen);
        Assert.True(GameManager.inst.teams[0][1].transform.position == new Vector3(.5f, 2.5f));

        // Each further Undo reverts one older drag, and with the history empty the knight stays at
        // (0, 0).
        Assert.Contains("Knight/art (0, 0)", Play.Run("press Undo"));
        Assert.Contains("Knight/art (0, 0)", Play.Run("press Undo"));

        // Once End Turn is pressed, Undo no longer brings the knight back.
        Assert.Contains("Knight/art (3, 0)", Start.Run(Level, "drag 0 0 3 0", "press End Turn", "press Undo"));
    }

    [Fact]
    public void TroopsWithinTwoUnitsFightAtPlayer1sTurnEnd()
    {
        // The knight moves to (5, 0) and the giant to (5, 4), each one unit from the zombie at (6,
        // 0) and the brute at (6, 4).
        Start.Run(Level, "drag 0 0 5 0", "drag 0 4 5 4");
        GameObject knight = GameManager.inst.teams[0][0];
        TMPro.TextMeshPro health = knight.GetComponent<Troop_Object>().HealthText.GetComponent<TMPro.TextMeshPro>();

        string screen = Play.Run("press End Turn");
        // The knight drops from 3 to 2 health, the giant is gone from the screen and the brute
        // remains.
        Assert.Equal("2", health.text);
        Assert.DoesNotContain("Giant", screen);
        Assert.Contains("Brute/art (6, 4)", screen);

        // These two presses pass player 2's turn and then end player 1's turn again, so the knight
        // fights a second time and drops to 1.
        Play.Run("press End Turn");
        Play.Run("press End Turn");
        Assert.Equal("1", health.text);
    }
}
