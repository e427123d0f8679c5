/*
 * Handles clicks on the selected squad's action menu. The button's tag picks Move or Attack
 * highlighting, or adds a troop and ends the squad's turn.
 */
using UnityEngine;

public class MenuButtons : MonoBehaviour
{
    private void OnMouseDown()
    {
        // A squad already marked done ignores every button.
        if (GameManager.inst.currentTarget.GetComponent<Squad>().done == false)
        {
            switch (gameObject.tag)
            {
                case "move":

                    GameManager.inst.currentTarget.GetComponent<Squad>().UpState(Squad.squadState.Move);
                    break;
                case "battle":
                    GameManager.inst.currentTarget.GetComponent<Squad>().UpState(Squad.squadState.Attack);
                    break;
                case "uppies":
                    GameManager.inst.currentTarget.GetComponent<Squad>().AddTroop();
                    GameManager.inst.currentTarget.GetComponent<Squad>().done = true;
                    break;
            }
            // The menu closes for any tag, including unknown ones.
            GameManager.inst.currentTarget.GetComponent<Squad>()._actionMenu.SetActive(false);
        }
    }

}
