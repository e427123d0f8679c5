/*
 * Runs menu commands from the start screen and checks the scene number that leads each returned
 * screen, the sounds played and Engine's static flags. It also covers level intros, the maker's
 * part display and input the program rejects.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayPlaysTheTransitionThenLoadsTheSquadLevel()
    {
        string screen = Start.Run("press PLAY");

        Assert.StartsWith("scene 1", screen);
        Assert.Contains("sounds: transition", screen);
    }

    [Fact]
    public void LevelSelectLoadsTheSceneNamedByTheButton()
    {
        Assert.StartsWith("scene 2", Start.Run("press Level 2"));
        Assert.StartsWith("scene 3", Start.Run("press Maker 3"));
    }

    [Fact]
    public void BackToTitleAndEscapeLoadTheTitle()
    {
        Start.Run();
        // Engine.Load(4) opens scene 4, the win scene, directly so that its BACKTOTITLE button can
        // be pressed.
        Engine.Load(4);
        Assert.StartsWith("scene 0", Play.Run("press BACKTOTITLE"));

        Assert.StartsWith("scene 0", Start.Run("press Level 2", "key Escape"));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Start.Run("press QUIT");

        Assert.True(Engine.quit);
        // Engine.quit is static and shared across tests, so it is reset here.
        Engine.quit = false;
    }

    [Fact]
    public void ALevelOpensWithTheIntro()
    {
        string screen = Start.Run("press Level 1");

        Assert.Contains("Left panel (-12, 0)", screen);
        Assert.Contains("Right panel (12, 0)", screen);
        Assert.Contains("reverse", screen);
    }

    [Fact]
    public void AnUnknownCommandOrABadCellChangesNothing()
    {
        Start.Run("press Level 1");
        string screen = Play.Screen();
        // The screen and Engine.time are saved first, so the test can show that the three bad
        // commands change neither. Each of those commands returns only its error line.
        float time = Engine.time;

        Assert.Equal("unknown command: jump 0 0", Play.Run("jump 0 0"));
        Assert.Equal("bad cell: 0 x", Play.Run("click 0 x"));
        Assert.Equal("no button: Nothing", Play.Run("press Nothing"));
        Assert.Equal(time, Engine.time);
        Assert.Equal(screen, Play.Screen());
    }

    [Fact]
    public void TheMakerShowsPartZeroOfEachGroupOnly()
    {
        string screen = Start.Run("press Maker 3");

        Assert.Contains("Heads/Part0", screen);
        Assert.Contains("Bodies/Part0", screen);
        Assert.Contains("Legs/Part0", screen);
        // Heads, Bodies and Legs each show part 0, and no group shows parts 1 to 3.
        Assert.DoesNotContain("Part1", screen);
        Assert.DoesNotContain("Part2", screen);
        Assert.DoesNotContain("Part3", screen);
    }
}
