/*
 * A command that jumps a squad to a clicked tile. Undo puts the squad back where it stood when the
 * command was built.
 */
using DG.Tweening;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Tilemaps;


public class Movement : ICommand
{
    Vector3 nextMove;
    Vector3 lastMove;
    GameObject targetObj;
    GameObject colObj;
    public Movement(Vector3 _nextMove, GameObject _target, GameObject _colObj)
    {
        nextMove = _nextMove;
        lastMove = _target.transform.position;
        targetObj = _target;
        colObj = _colObj;
    }

    public void Execute()
    {
        
        // Tile names are canMove's 0-based step index. A tile named "2" is three cells away, so it
        // gives 3 jumps and 3 Play calls.
        int jumps = int.Parse(Regex.Match(colObj.name, @"\d+").Value)+1;
        targetObj.GetComponent<Squad>()._audioSource.clip = targetObj.GetComponent<Squad>()._moveSquad;
        for (int i = 0; i < jumps; i++) {
            targetObj.GetComponent<Squad>()._audioSource.Play();
        }
        targetObj.transform.DOJump(new Vector3(nextMove.x, nextMove.y, -0.5f), 0.5f, jumps, 0.25f);
    }

    public void Undo()
    {
        targetObj.transform.position = lastMove;
    }
}
