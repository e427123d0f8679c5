/*
 * Puts one troop on the board: on wake it copies the art, name, health label and move limit from
 * its Troop asset. Pressing records the position and tells ActionManager that this object is
 * selected. Dragging moves the object along whole cells while the art stays at the pressed spot,
 * and releasing asks ActionManager to carry out the move. Hovering swaps the cursor and shows the
 * health label.
 */
using UnityEngine;
using TMPro;

public class Troop_Object : MonoBehaviour
{
    public Troop Troop;


    public GameObject HealthText;
    public GameObject artObj;

    public ICommand thisCommand;
    public int _moveLimit;

    private void Awake()
    {

        artObj.GetComponent<SpriteRenderer>().sprite = Troop.sprite;
        name = Troop.name;
        if (Troop.x2)
        {
            // Troops marked x2 get a 2 by 2 collider so that they cover two cells each way.
            GetComponent<BoxCollider2D>().size = new Vector2(2, 2);
        }
        HealthText.GetComponent<TextMeshPro>().text = Troop.health.ToString();
        // The move limit is taken from atkLimit.
        _moveLimit = Troop.atkLimit;
    }
    [HideInInspector] public Vector3 lastMove = Vector3.zero;

    public void Fight(Troop_Object Attacker)
    {
        // Lethal check compares the attacker's health with this troop's attack; the attacker, the
        // troop that was hit, dies.
        if (Attacker.Troop.health <= Troop.attack)
        {
            Attacker.Death();
            return;
        }

        // Damage is written into the shared Troop asset, so every object that uses the same asset
        // sees the lower health.
        Attacker.Troop.health -= Troop.attack;
        Debug.Log(Attacker.Troop.name);
        // The label shows the attacker's reduced health.
        Attacker.HealthText.GetComponent<TextMeshPro>().text = Attacker.Troop.health.ToString();
    }

    public void Death()
    {
        Destroy(this.gameObject);
    }

    #region Mouse Functions
    void OnMouseEnter()
    {
        Debug.Log("On " + name);
        Cursor.SetCursor((Texture2D)Resources.Load("MoveCursor"), Vector2.zero, CursorMode.Auto);
        HealthText.SetActive(true);
    }
    void OnMouseExit()
    {
        Debug.Log("Off " + name);
        Cursor.SetCursor((Texture2D)Resources.Load("DefaultCursor"), Vector2.zero, CursorMode.Auto);
        HealthText.SetActive(false);
    }
    void OnMouseDown()//input order : 1. down 2. drag 3. up
    {
        // Stored before ActionManager is told, so the drag can hold the art at this spot.
        lastMove = transform.position;
        ActionManager.inst.target = this.gameObject;
        ActionManager.inst.Move(moveState.selected);
    }

    private void OnMouseDrag()
    {
        // Only the side whose layer equals CurrentPlayer + 6 can drag.
        if (GameManager.inst.CurrentPlayer + 6 == gameObject.layer)
        {
            transform.position = Vector3Int.FloorToInt(Camera.main.ScreenToWorldPoint(Input.mousePosition)) * (Vector3Int.one - Vector3Int.forward);
            // Adds half a cell to centre the troop on its tile, and a small negative z to place it
            // in front.
            transform.position += new Vector3(.5f, .5f, -.05f);
            // The art stays at the pressed position while the object itself moves.
            artObj.transform.position = lastMove;
        }


    }


    private void OnMouseUp()
    {

        Cursor.SetCursor((Texture2D)Resources.Load("DefaultCursor"), Vector2.zero, CursorMode.Auto);

        // The cursor is reset before the move request, so it returns to the default whatever the
        // move does.
        ActionManager.inst.Move(moveState.move);
    }
    #endregion
}

public enum moveState
{
    none,

    selected,

    move
}
