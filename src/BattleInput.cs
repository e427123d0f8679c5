/*
 * Adds no behaviour: both Start and Update are empty.
 */
using UnityEngine;

public class BattleInput : MonoBehaviour
{

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
