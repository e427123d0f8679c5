/*
 * Defines the stats and art for one troop type as an asset. Troop_Object reads the sprite, x2,
 * name, health and atkLimit when a copy is made, and Fight changes health on the asset itself.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "newTroop", menuName = "Scriptable Objects/Troop")]
public class Troop : ScriptableObject
{
    [Header("Discription")]
    public Sprite sprite;
    public bool x2;
    /// <summary>
    /// The new keyword hides the name inherited from Object, so this field and the asset's own name
    /// can differ.
    /// </summary>
    public new string name;
    public string description;


    [Header("GamePlay")]
    public int health;
    public int maxHealth;
    public int attack;
    public TeamType type = TeamType.Mixed;
    public float moveSpeed;
    public int pointValue;
    public int atkLimit;




    public Sprite[] sprites;


}
