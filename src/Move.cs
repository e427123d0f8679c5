/*
 * Drives one move tile. A tile removes itself on creation if a squad already stands on its cell. A
 * click hands a Movement command to the selected squad's MoveTroop, marks the squad done and
 * returns it to Idle, which destroys all of its highlight tiles.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

public class Move : MonoBehaviour
{
    Vector3 nextMove;

    /// <summary>
    /// Any squad of either team on the tile's x/y cell destroys the tile, so an occupied cell
    /// offers no move.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < GameManager.inst.Team1.Length; i++)
        {
            if (GameManager.inst.Team1[i] != null)
                if (Vector3.Scale(GameManager.inst.Team1[i].transform.position, new Vector3(1, 1, 0)) == Vector3.Scale(transform.position, new Vector3(1, 1, 0)))
                    Destroy(gameObject);
        }
        for (int i = 0; i < GameManager.inst.Team2.Length; i++)
        {
            if (GameManager.inst.Team2[i] != null)
                if (Vector3.Scale(GameManager.inst.Team2[i].transform.position, new Vector3(1, 1, 0)) == Vector3.Scale(transform.position, new Vector3(1, 1, 0)))
                    Destroy(gameObject);
        }
    }

    private void OnMouseDown()
    {
        nextMove = this.transform.position;
        // The tile itself is passed as colObj so that Movement can read the jump count from its
        // name.
        ICommand moveCommand = new Movement(nextMove, GameManager.inst.currentTarget, this.gameObject);
        GameManager.inst.currentTarget.GetComponent<Squad>()._moveTroop.AddCommand(moveCommand);
        GameManager.inst.currentTarget.GetComponent<Squad>().done = true;
        GameManager.inst.currentTarget.GetComponent<Squad>().UpState(Squad.squadState.Idle);
        // UpState already sets state; this line leaves it Idle either way.
        GameManager.inst.currentTarget.GetComponent<Squad>().state = Squad.squadState.Idle;

    }
    /// <summary>
    /// Destroys and pops every highlight tile of the selected squad. These are the same steps as
    /// UpState(Idle), minus hiding the menu.
    /// </summary>
    public void clear()
    {
        Stack<GameObject> clear = GameManager.inst.currentTarget.GetComponent<Squad>().selectables;
        while (clear.Count > 0)
        {
            Destroy(GameManager.inst.currentTarget.GetComponent<Squad>().selectables.Peek());
            clear.Pop();
        }
    }
}
