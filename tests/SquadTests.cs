/*
 * Plays scene 1 entirely through click and press commands. Clicking an own squad opens its menu,
 * and the menu's Move, Battle and Uppies entries are then clicked like board cells. The tests
 * check highlighted tiles, squad sizes in the art names, sounds, turn passing with End, the
 * capture point's colours and pips, and the team point markers that lead to scene 4. Start.Run
 * begins each scenario afresh, and Play.Run continues it.
 */
using Xunit;

/// <summary>
/// Scene 1: A1, A2, A3 (sizes 1, 2, 3 of 3) at cells (0, 0), (2, 0), (4, 0) for player 1, and B1, B2,
/// B3 (sizes 1, 1, 2) above them for player 2; the capture point at (2, -1); the menu's Move, Battle
/// and Uppies at (0..2, -5).
/// </summary>
public class SquadTests
{
    /// <summary>
    /// Menu actions are clicks on the menu row at y = -5, one cell per action.
    /// </summary>
    const string Level = "press Level 1", Move = "click 0 -5", Battle = "click 1 -5", Uppies = "click 2 -5";

    [Fact]
    public void ClickingOnesOwnSquadSelectsItAndClickingAgainDeselects()
    {
        string screen = Start.Run(Level, "click 0 0");
        Assert.Contains("Menu/Move", screen);
        // A1 at size 1 gets a menu without the Vail entry, while A3 at size 3 of 3 shows it.
        Assert.DoesNotContain("Menu/Vail", screen);
        Assert.Contains("sounds: click", screen);

        Assert.DoesNotContain("Menu/", Play.Run("click 0 0"));
        Assert.Contains("Menu/Vail", Play.Run("click 4 0"));
    }

    [Fact]
    public void SelectionRules()
    {
        // Clicking an enemy squad opens no menu and plays no sound, so the sounds line is empty.
        string screen = Start.Run(Level, "click 0 1");
        Assert.DoesNotContain("Menu/", screen);
        Assert.Contains("sounds: \n", screen);

        // A1/1 appears once Move is chosen and is gone after clicking A2, which opens A2's own
        // menu.
        Assert.Contains("A1/1", Start.Run(Level, "click 0 0", Move));
        screen = Play.Run("click 2 0");
        Assert.DoesNotContain("A1/1", screen);
        Assert.Contains("Menu/Move", screen);

        // After Uppies, clicking A2 again still plays the click sound but opens no menu.
        screen = Start.Run(Level, "click 2 0", Uppies, "click 2 0");
        Assert.Contains("sounds: click", screen);
        Assert.DoesNotContain("Menu/", screen);
    }

    [Fact]
    public void MoveJumpsTheSquadToTheTileWithASoundACell()
    {
        string screen = Start.Run(Level, "click 0 0", Move);
        // Split yields one more piece than there are matches, hence the minus one. The six black
        // tiles leave out occupied cells such as B1 at (0, 1) and A2 at (2, 0).
        Assert.Equal(6, screen.Split("tile black 0.5").Length - 1);
        Assert.DoesNotContain("(0, 1) tile", screen);
        Assert.DoesNotContain("(2, 0) tile", screen);

        screen = Play.Run("click 0 -2");
        Assert.Contains("A1/art (0, -2)", screen);
        // A1 goes from (0, 0) to (0, -2), two cells, so the move sound plays twice.
        Assert.Contains("sounds: move, move", screen);
        Assert.DoesNotContain("tile", screen);
        Assert.DoesNotContain("Menu/", Play.Run("click 0 -2"));
    }

    [Fact]
    public void AttackTakesATroopAndTheLastOneScores()
    {
        // B3 is size 2, so A3's attack takes one troop and leaves squad1, and the red tiles clear.
        string screen = Start.Run(Level, "click 4 0", Battle, "click 4 1");
        Assert.Contains("B3/art (4, 1) squad1", screen);
        Assert.DoesNotContain("tile", screen);

        screen = Start.Run(Level, "click 0 0", Battle);
        Assert.Equal(4, screen.Split("tile red 0.5").Length - 1);
        screen = Play.Run("click 0 1");
        // B1 had one troop, so losing it removes B1 and adds team 1's first point marker at (-4,
        // 2).
        Assert.DoesNotContain("B1/", screen);
        Assert.Contains("Team1 point 1 (-4, 2) marker white", screen);
        Assert.DoesNotContain("Menu/", Play.Run("click 0 0"));

        Start.Run(Level, "click 4 0", Battle);
        // Raising B3's troop attack to 2 still gives the same squad1 result.
        GameManager.inst.Team2[2].GetComponent<Squad>().troop.attack = 2;
        Assert.Contains("B3/art (4, 1) squad1", Play.Run("click 4 1"));
    }

    [Fact]
    public void AnAttackTileWithNoEnemyOnlyClearsTheTiles()
    {
        // (-1, 0) is a red tile with no enemy on it. The tiles clear, B1 is untouched and A1 can
        // still be selected.
        string screen = Start.Run(Level, "click 0 0", Battle, "click -1 0");

        Assert.DoesNotContain("tile", screen);
        Assert.Contains("B1/art (0, 1) squad1", screen);
        Assert.Contains("Menu/Move", Play.Run("click 0 0"));
    }

    [Fact]
    public void UppiesAddsATroopUnlessTheVailBlocksIt()
    {
        string screen = Start.Run(Level, "click 2 0", Uppies);
        // A2 grows from size 2 to 3 and plays the add sound.
        Assert.Contains("A2/art (2, 0) squad3", screen);
        Assert.Contains("sounds: add", screen);

        // A3 is already 3 of 3, so it stays at squad3 and no add sound plays.
        screen = Start.Run(Level, "click 4 0", Uppies);
        Assert.Contains("A3/art (4, 0) squad3", screen);
        Assert.DoesNotContain("add", screen);
    }

    [Fact]
    public void EndPassesTheTurnAndFreesTheTeamThatPlayed()
    {
        string screen = Start.Run(Level, "click 0 0", Move, "click 0 -2", "press End");
        // End relabels the button for player 2, whose B1 can now be selected.
        Assert.Contains("End (-9, -7) \"Player 2\"", screen);
        Assert.Contains("Menu/Move", Play.Run("click 0 1"));

        // A second End returns to player 1, and A1, moved the turn before, can be selected again.
        Assert.Contains("\"Player 1\"", Play.Run("press End"));
        Assert.Contains("Menu/Move", Play.Run("click 0 -2"));
    }

    [Fact]
    public void ThreeKillsLoadTheTeam1WinScene()
    {
        // B1 and B2 fall in one hit each. B3, size 2, needs a second hit after both players pass,
        // so the third kill comes on player 1's next turn and loads scene 4.
        string screen = Start.Run(Level, "click 0 0", Battle, "click 0 1", "click 2 0", Battle, "click 2 1",
            "click 4 0", Battle, "click 4 1", "press End", "press End", "click 4 0", Battle, "click 4 1");

        Assert.StartsWith("scene 4", screen);
        Assert.Contains("Team 1 wins", screen);
    }

    [Fact]
    public void HoldingThePointOverTwoOwnTurnEndsCapturesItAndTheNextEndScores()
    {
        // A2 steps onto the point at (2, -1), and the first End turns the point red and fills pip
        // 1.
        string screen = Start.Run(Level, "click 2 0", Move, "click 2 -1", "press End");
        Assert.Contains("Point (2, -1) point red", screen);
        Assert.Contains("Pip1 (6, -1) pip red", screen);
        Assert.Contains("Pip2 (7, -1) pip white", screen);

        // This End is player 2's. Player 1's next End fills pip 2, and the End after that, player
        // 2's, scores team 1's point at (-4, 2).
        Play.Run("press End");
        Assert.Contains("Pip2 (7, -1) pip red", Play.Run("press End"));
        Assert.Contains("Team1 point 1 (-4, 2) marker white", Play.Run("press End"));
    }

    [Fact]
    public void AnotherTeamSteppingOnThePointRestartsTheCount()
    {
        // A2 leaves the point before player 1's second End. B2 then moves on and player 2 ends, so
        // the count restarts at one blue pip.
        string screen = Start.Run(Level, "click 2 0", Move, "click 2 -1", "press End", "press End",
            "click 2 -1", Move, "click 1 -1", "press End", "click 2 1", Move, "click 2 -1", "press End");

        Assert.Contains("Point (2, -1) point blue", screen);
        Assert.Contains("Pip1 (6, -1) pip blue", screen);
        Assert.Contains("Pip2 (7, -1) pip white", screen);
    }

    [Fact]
    public void AThirdPointByCaptureLoadsTheWinScene()
    {
        // B1 and B3 fall for two points, and player 1's second End captures the point, so the
        // scene is still 1.
        string screen = Start.Run(Level, "click 0 0", Battle, "click 0 1", "click 2 0", Move, "click 2 -1",
            "click 4 0", Battle, "click 4 1", "press End", "press End", "click 4 0", Battle, "click 4 1", "press End");
        Assert.StartsWith("scene 1", screen);

        // Player 2's End then scores the capture as the third point, which loads scene 4.
        screen = Play.Run("press End");
        Assert.StartsWith("scene 4", screen);
        Assert.Contains("Team 1 wins", screen);
    }
}
