/*
 * A command that makes the attacker's Troop_Object fight the target's Troop_Object; Undo does
 * nothing.
 */
using UnityEngine;


public class Battle : ICommand
{
    GameObject target;
    GameObject attacker;
    public Battle(GameObject _target, GameObject _attacker)
    {
            target = _target;
            attacker = _attacker;

    }

    public void Execute()
    {
        attacker.GetComponent<Troop_Object>().Fight(target.GetComponent<Troop_Object>());
    }

    public void Undo()
    {
    }
}
