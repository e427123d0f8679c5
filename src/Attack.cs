/*
 * Handles a click on a red attack tile made by Squad.canAttack. For the current player, it finds
 * the enemy squad on the tile's x/y cell, sets that squad to Idle, marks the selected squad done
 * and takes troops off the enemy. Removing the enemy's last troop also scores a victory point and
 * lights its marker. After that, it destroys every highlight tile of the selected squad, and a
 * third point for either team starts the winning scene change.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Attack : MonoBehaviour
{
    private void OnMouseDown()
    {
        // Player 0 attacks squads in Team2 and player 1 attacks squads in Team1. Any other value
        // skips straight to clearing the tiles.
        switch (GameManager.inst.CurrentPlayer)
        {
            case 0:
                for (int i = 0; i < GameManager.inst.Team2.Length; i++)
                {
                    // Positions are scaled by (1,1,0) so that z is ignored, because squads and
                    // tiles sit at different depths. x and y must still match exactly.
                    if (GameManager.inst.Team2[i] != null)
                    if (Vector3.Scale(GameManager.inst.Team2[i].transform.position, new Vector3(1, 1, 0)) == Vector3.Scale(transform.position, new Vector3(1, 1, 0)))
                        {
                        Debug.Log("FUCK MEEEE");
                            // A squad with more than one troop only loses troops. With one troop,
                            // SubTroop destroys it, and only that case earns a point.
                            if (GameManager.inst.Team2[i].GetComponent<Squad>().squadNum > 1)
                            {
                                GameManager.inst.Team2[i].GetComponent<Squad>().UpState(Squad.squadState.Idle);
                                // done is set on the attacking squad, which blocks its menu for
                                // the rest of the turn.
                                GameManager.inst.currentTarget.GetComponent<Squad>().done = true;
                                GameManager.inst.Team2[i].GetComponent<Squad>().SubTroop();
                            }
                            else
                            {
                                GameManager.inst.Team2[i].GetComponent<Squad>().UpState(Squad.squadState.Idle);
                                GameManager.inst.currentTarget.GetComponent<Squad>().done = true;
                                GameManager.inst.Team2[i].GetComponent<Squad>().SubTroop();
                                GameManager.inst.VictoryPointsT1++;
                                // The new point count is used as a 1-based index, so the first
                                // point lights _vicPointsT1[0].
                                GameManager.inst._vicPointsT1[GameManager.inst.VictoryPointsT1 - 1].color = Color.white;


                            }
                        }
                }
                break;
            case 1:
                // Mirror of case 0 with the teams swapped; points go to team 2.
                for (int i = 0; i < GameManager.inst.Team1.Length; i++)
                {
                    if (GameManager.inst.Team1[i] != null)
                        if (Vector3.Scale(GameManager.inst.Team1[i].transform.position, new Vector3(1, 1, 0)) == Vector3.Scale(transform.position, new Vector3(1, 1, 0)))
                        {
                            if (GameManager.inst.Team1[i].GetComponent<Squad>().squadNum > 1)
                            {
                            Debug.Log("FUCK MEEEE");
                            GameManager.inst.Team1[i].GetComponent<Squad>().UpState(Squad.squadState.Idle);
                            GameManager.inst.currentTarget.GetComponent<Squad>().done = true;
                            GameManager.inst.Team1[i].GetComponent<Squad>().SubTroop();
                            }
                            else
                            {
                            GameManager.inst.Team1[i].GetComponent<Squad>().UpState(Squad.squadState.Idle);
                            GameManager.inst.currentTarget.GetComponent<Squad>().done = true;
                            GameManager.inst.Team1[i].GetComponent<Squad>().SubTroop();
                            GameManager.inst.VictoryPointsT2++;
                            GameManager.inst._vicPointsT2[GameManager.inst.VictoryPointsT2 - 1].color = Color.white;
                            }
                        }
                }
                break;
        }

        // clear refers to the same Stack as selectables, so popping it empties the squad's list.
        // Peek comes before Pop so the destroyed tile is the one removed.
        Stack<GameObject> clear = GameManager.inst.currentTarget.GetComponent<Squad>().selectables;
        while (clear.Count > 0)
        {
            Destroy(GameManager.inst.currentTarget.GetComponent<Squad>().selectables.Peek());
            clear.Pop();
        }
        // Checked after every attack, whether or not a point was scored. Team 1 reaching 3 loads
        // scene 4 and team 2 loads scene 5, through the SceneChange on the EventSystem object.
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
