/*
 * Runs a capture point that a team takes by holding its cell over several turns. isSomeoneOnTop is
 * called as a player's turn ends, with that player's squads. If one of them stands on the point,
 * one captureLevel marker and the point itself are tinted in that team's colour, and
 * roundsCaptured goes up. When roundsCaptured reaches roundsNeeded, the next call gives that team
 * a victory point and sets teamCapturing to 3. Any call can end the game once a team has three
 * points.
 */
using UnityEngine;

public class CapturePoints : MonoBehaviour
{
    /// <summary>
    /// The number of capturing turns needed. captureLevel is indexed by roundsCaptured, so it needs
    /// at least roundsNeeded entries, and at least two for the reset branches.
    /// </summary>
    [SerializeField]
    private int roundsNeeded;
    [SerializeField]
    private int roundsCaptured;
    /// <summary>
    /// 0 or 1 is the owner of the squad found on the point; 3 means nobody.
    /// </summary>
    [SerializeField]
    public int teamCapturing;
    /// <summary>
    /// The team whose streak roundsCaptured counts.
    /// </summary>
    [SerializeField]
    private int teamCapturingLast;

    [SerializeField]
    private GameObject[] captureLevel;

    private GameObject _target;

    public void isSomeoneOnTop(GameObject[] team)
    {


        // While the point is still capturable, look for a squad of the given team on the point's
        // x/y cell, ignoring z.
        if (roundsCaptured < roundsNeeded)
        {
            // A squad found on the point decides; with none on it teamCapturing is left at 3.
            for (int i = 0; i < team.Length; i++)
            {
                if (team[i] != null)
                    if (Vector3.Scale(team[i].transform.position, new Vector3(1, 1, 0)) == Vector3.Scale(transform.position, new Vector3(1, 1, 0)))
                    {
                        teamCapturing = team[i].GetComponent<Squad>().thisOwner;
                        // A different team now holds the point, so its streak starts again from
                        // zero.
                        if (teamCapturing != teamCapturingLast)
                        {
                            teamCapturingLast = teamCapturing;
                            roundsCaptured = 0;
                        }
                        Debug.Log(teamCapturing);
                        break;
                    }
                    else
                    {
                        teamCapturing = 3;

                    }
            }

            Color capAura = Color.white;
            // Example with roundsNeeded 3: three turn-ends on the point tint captureLevel[0], [1]
            // and [2] and leave roundsCaptured at 3.
            if (teamCapturing != 3 && roundsCaptured < roundsNeeded && teamCapturing == GameManager.inst.CurrentPlayer)
            {
                switch (teamCapturing)
                {
                    case 0:
                        // Team 0 tints red; team 1 tints blue below.
                        capAura = Color.red;
                        if (teamCapturing == teamCapturingLast)
                        {
                            captureLevel[roundsCaptured].GetComponent<SpriteRenderer>().color = capAura;
                            GetComponent<SpriteRenderer>().color = capAura;
                            roundsCaptured++;
                        }
                        else
                        {
                            Debug.Log("porkie");
                            roundsCaptured = 0;
                            captureLevel[0].GetComponent<SpriteRenderer>().color = Color.white;
                            captureLevel[1].GetComponent<SpriteRenderer>().color = Color.white;
                            GetComponent<SpriteRenderer>().color = Color.white;
                            teamCapturingLast = teamCapturing;
                        }
                        break;
                    case 1:
                        capAura = Color.blue;
                        if (teamCapturing == teamCapturingLast)
                        {
                            captureLevel[roundsCaptured].GetComponent<SpriteRenderer>().color = capAura;
                            GetComponent<SpriteRenderer>().color = capAura;
                            roundsCaptured++;
                        }
                        else
                        {
                            Debug.Log("dorkie");
                            roundsCaptured = 0;
                            captureLevel[0].GetComponent<SpriteRenderer>().color = Color.white;
                            captureLevel[1].GetComponent<SpriteRenderer>().color = Color.white;
                            GetComponent<SpriteRenderer>().color = Color.white;
                            teamCapturingLast = teamCapturing;
                        }
                        break;
                }


            }
        }
        else
        {
            // Fully captured: the first call after the last round gives the holder's team one
            // victory point, lighting its marker by 1-based index.
            if (teamCapturing != 3 && roundsCaptured == roundsNeeded)
            {
                switch (teamCapturing)
                {
                    case 0:
                        GameManager.inst.VictoryPointsT1++;
                        GameManager.inst._vicPointsT1[GameManager.inst.VictoryPointsT1 - 1].color = Color.white;
                        break;
                    case 1:
                        GameManager.inst.VictoryPointsT2++;
                        GameManager.inst._vicPointsT2[GameManager.inst.VictoryPointsT2 - 1].color = Color.white;
                        break;
                }
                // Setting 3 means later calls find nothing to award here.
                teamCapturing = 3;
            }
        }
        // Same end-of-game check as in Attack: three points for team 1 load scene 4, and three for
        // team 2 load scene 5.
        if (GameManager.inst.VictoryPointsT1 == 3 || GameManager.inst.VictoryPointsT2 == 3)
        {
            if (GameManager.inst.VictoryPointsT1 == 3)
            {
                Debug.Log("YIPPE");
                GameObject.Find("EventSystem").GetComponent<SceneChange>().selectScene(4);
            }
            if (GameManager.inst.VictoryPointsT2 == 3)
            {
                Debug.Log("YIPUE");
                GameObject.Find("EventSystem").GetComponent<SceneChange>().selectScene(5);
            }
        }
    }
}
