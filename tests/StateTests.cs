/*
 * Exercises GameManager's state tracking, the MoveTroop command history and Team point totals
 * directly on objects built in each test, without loading a scene.
 */
using UnityEngine;
using Xunit;

// The tests share the stand-in engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StateTests
{
    [Fact]
    public void UpStateKeepsTheOldStateAndCheckUpStateCompares()
    {
        GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.UpState(GameState.StartTurn);
        gm.UpState(GameState.EndTurn);

        // UpState moves the previous state into oldState, and CheckUpState is true only for the
        // current state.
        Assert.Equal(GameState.StartTurn, gm.oldState);
        Assert.True(gm.CheckUpState(GameState.EndTurn));
        Assert.False(gm.CheckUpState(GameState.StartTurn));
    }

    [Fact]
    public void MoveTroopRunsEachCommandAsItIsAddedAndUndoesTheLast()
    {
        var squad = new GameObject("A1");
        Squad s = squad.AddComponent<Squad>();
        s._audioSource = squad.AddComponent<AudioSource>();
        s._moveSquad = new AudioClip { name = "move" };
        var history = new MoveTroop();

        history.AddCommand(new Movement(new Vector3(2.5f, 0.5f), squad, new GameObject("1")));
        // AddCommand runs the Movement at once, placing the squad at the given x and y with z
        // -0.5.
        Assert.True(squad.transform.position == new Vector3(2.5f, 0.5f, -0.5f));
        Assert.Single(history.commands);

        history.UndoCommand();
        Assert.True(squad.transform.position == Vector3.zero);
        Assert.Empty(history.commands);

        // Undo on an empty history leaves the squad where it is.
        history.UndoCommand();
        Assert.True(squad.transform.position == Vector3.zero);
    }

    [Fact]
    public void TeamPointsCountEveryTroop()
    {
        // The null troop slot is skipped, so the total is 30 + 40 = 70.
        var team = new Team { teamWorth = 100, troops = new[] { new Troop { pointValue = 30 }, null, new Troop { pointValue = 40 } } };
        Assert.Equal(30, team.PointsAvailable());
        // Worth 100 against 70 points gives false, and at worth 70 it turns true, so equal totals
        // count as usable.
        Assert.False(team.CanUsePoints());

        team.teamWorth = 70;
        Assert.True(team.CanUsePoints());
    }
}
