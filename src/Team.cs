/*
 * A team asset lists up to ten troops and a point budget. Both checks sum the point values of the
 * filled slots: one returns the budget minus that sum, and the other reports whether the sum uses
 * the budget exactly.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Team", menuName = "Scriptable Objects/Team")]
public class Team : ScriptableObject
{
    [Header("Team Composition")]
    public string teamName;
    public Troop[] troops = new Troop[10];

    public TeamType teamType;
    public int teamWorth;

    public int PointsAvailable()
    {
        int pointsLeft = 0;

        // Empty slots cost nothing.
        for (int i = 0; i < troops.Length; i++)
        {
            if (troops[i] != null)
            pointsLeft += troops[i].pointValue;
        }
        // A negative result means the roster costs more than teamWorth; for example, a worth of 10
        // with troops of 4 and 8 gives -2.
        pointsLeft = teamWorth - pointsLeft;
        return pointsLeft;
    }

    public bool CanUsePoints()
    {
        int cost = 0;

        for (int i = 0; i < troops.Length; i++)
        {
            if (troops[i] != null)
            cost += troops[i].pointValue;
        }
        // Only an exact match passes, so an under-spent roster is rejected as well as an
        // over-spent one.
        return cost == teamWorth;
    }
}

public enum TeamType
{
    Human,

    Zombie,

    Mixed
}
