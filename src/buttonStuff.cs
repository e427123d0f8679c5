/*
 * Ends the current player's turn from a UI button. For player 0 it first has every capture point
 * check Team1, then passes the turn to player 1, shows "Player 2" and resets done, vail and the
 * action menu on each surviving Team1 squad. Player 1 mirrors this with Team2. The label becomes
 * "WON!!" once either team has three victory points.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class buttonStuff : MonoBehaviour
{
    public TMP_Text textMeshPro;
    public void End()
    {
        switch (GameManager.inst.CurrentPlayer)
        {
            case 0:
                // Capture points are checked before CurrentPlayer changes, because isSomeoneOnTop
                // only advances a capture for the team whose turn it still is.
                for (int i = 0; i < GameManager.inst.capturePoints.Length; i++)
                {
                    GameManager.inst.capturePoints[i].GetComponent<CapturePoints>().isSomeoneOnTop(GameManager.inst.Team1);
                    Debug.Log("bingus");
                }
                GameManager.inst.CurrentPlayer = 1;
                textMeshPro.text = "Player 2";
                // Only the team whose turn just ended is reset; null slots are squads that were
                // destroyed.
                for (int i = 0; i < GameManager.inst.Team1.Length; i++)
                {
                    if (GameManager.inst.Team1[i] != null)
                    {
                        GameManager.inst.Team1[i].GetComponent<Squad>().done = false;
                        GameManager.inst.Team1[i].GetComponent<Squad>().vail.SetActive(false);
                        GameManager.inst.Team1[i].GetComponent<Squad>()._actionMenu.SetActive(false);
                    }
                }
                break;
            case 1:
                for (int i = 0; i < GameManager.inst.capturePoints.Length; i++)
                {
                    GameManager.inst.capturePoints[i].GetComponent<CapturePoints>().isSomeoneOnTop(GameManager.inst.Team2);
                    Debug.Log("pibble");
                }
                GameManager.inst.CurrentPlayer = 0;
                textMeshPro.text = "Player 1";
                for (int i = 0; i < GameManager.inst.Team2.Length; i++)
                {
                    if (GameManager.inst.Team2[i] != null)
                    {
                        GameManager.inst.Team2[i].GetComponent<Squad>().done = false;
                        GameManager.inst.Team2[i].GetComponent<Squad>().vail.SetActive(false);
                        GameManager.inst.Team2[i].GetComponent<Squad>()._actionMenu.SetActive(false);
                    }
                }
                break;
        }
        // This check overrides the player label set just above.
        if (GameManager.inst.VictoryPointsT1 == 3 || GameManager.inst.VictoryPointsT2 == 3)
        {
            textMeshPro.text = "WON!!";
        }
    }

}
