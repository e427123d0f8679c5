using UnityEngine;


/// <summary>
/// Command that puts a dragged troop and its art on the cell it was released on, and can put both
/// back on the cell where the press found it.
/// </summary>
public class DragTroop : ICommand
{
    Vector3 nextMove;
    Vector3 lastMove;
    Troop_Object troop;
    public DragTroop(Troop_Object _troop)
    {
        troop = _troop;
        nextMove = _troop.transform.position;
        lastMove = _troop.lastMove;
    }

    public void Execute()
    {
        troop.transform.position = nextMove;
        troop.artObj.transform.position = nextMove;
    }

    public void Undo()
    {
        troop.transform.position = lastMove;
        troop.artObj.transform.position = lastMove;
    }
}
