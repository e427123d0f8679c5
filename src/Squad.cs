/*
 * Represents one squad on the board. Its troop count, squadNum, picks the sprite, its tag sets the
 * owning team, and clicks drive a small state machine. Clicking an own squad during its player's
 * turn makes it GameManager's currentTarget and toggles it between Selected and Idle; Selected
 * opens the action menu unless the squad is done. The Move and Attack states spawn translucent
 * tiles in the four straight directions and keep them in selectables until Idle or Selected
 * destroys them. AddTroop and SubTroop change squadNum, swap the sprite and play sounds.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Squad : MonoBehaviour
{
    /// <summary>
    /// Shown when this squad is clicked at or above maxHealth; End hides it for the team whose turn
    /// ends.
    /// </summary>
    [SerializeField]
    public GameObject vail;

    /// <summary>
    /// Shared stats: sprites indexed by squadNum - 1, maxHealth, attack, moveSpeed and atkLimit.
    /// </summary>
    public Troop troop;
    /// <summary>
    /// The troop count. The sprite index is squadNum - 1, so the value must stay at least 1 and
    /// within troop.sprites.
    /// </summary>
    [SerializeField]
    public int squadNum;
    public squadState state;
    [SerializeField]
    private SpriteRenderer art;
    [SerializeField]
    private Sprite canMoveArt;

    [HideInInspector] public Vector3 lastMove;
    /// <summary>
    /// This squad's own command history; Move tiles add their Movement commands here.
    /// </summary>
    [HideInInspector] public MoveTroop _moveTroop;

    [SerializeField] public GameObject _actionMenu;

    public AudioClip _addTroop;
    public AudioClip _subTroop;
    public AudioClip _moveSquad;
    public AudioClip _clickSquad;

    [SerializeField]
    public AudioSource _audioSource;

    /// <summary>
    /// 0 for tag Team1 and 1 for Team2, compared with GameManager.CurrentPlayer in OnMouseDown and
    /// Attack.
    /// </summary>
    public int thisOwner;

    /// <summary>
    /// Set once the squad has moved, attacked or added a troop; End clears it for the whole team.
    /// </summary>
    public bool done;

    void Start()
    {
        art.sprite = troop.sprites[squadNum - 1];
        // Fixed at z 0.1; positions elsewhere are compared by x and y only.
        transform.position = new Vector3(transform.position.x, transform.position.y, 0.1f);
        _moveTroop = new MoveTroop();
        // Replaces any source assigned in the inspector with this object's own AudioSource.
        _audioSource = GetComponent<AudioSource>();
        // A tag other than Team1 or Team2 leaves thisOwner as it was and the marker untouched.
        if (this.tag == "Team1")
        {
            thisOwner = 0;
            // The first child's sprite is the team marker: white for team 1, green for team 2.
            transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.white;
        }
        else if (this.tag == "Team2")
        {
            thisOwner = 1;
            transform.GetChild(0).GetComponent<SpriteRenderer>().color = Color.green;
        }
    }
    public void AddTroop()
    {

        _actionMenu.SetActive(false);
        transform.DOShakeScale(.5f, .5f, 10, 90f, true);
        transform.DOShakeRotation(.5f, 90f, 10, 50f, true);
        // The check is made before adding, so with maxHealth 3 a squad at 3 goes to 4, and
        // troop.sprites must reach that index.
        if (squadNum <= troop.maxHealth)
        {
            squadNum += 1;
            art.sprite = troop.sprites[squadNum - 1];
        }
        _audioSource.clip = _addTroop;
        _audioSource.Play();
    }
    public void SubTroop()
    {

        transform.DOShakeScale(.5f, .5f, 10, 90f, true);
        transform.DOShakeRotation(.5f, 90f, 10, 50f, true);
        // With one troop left, the squad is destroyed after 0.5 s, the same length as the shake,
        // and squadNum is left unchanged.
        if (squadNum > 1)
        {
            Debug.Log("RAAAAA");
            // squadNum drops by this squad's troop.attack, not by the attacker's, and the new
            // value stays at least 1 for the sprite index.
            squadNum = System.Math.Max(1, squadNum - troop.attack);
            art.sprite = troop.sprites[squadNum - 1];
        }
        else
        {
            Destroy(gameObject, 0.5f);
        }
        // The sound also starts on the destroy path, before the delay ends.
        _audioSource.clip = _subTroop;
        _audioSource.Play();
    }
    /// <summary>
    /// Highlight tiles currently shown for this squad; Move, Attack and UpState empty it.
    /// </summary>
    public Stack<GameObject> selectables = new Stack<GameObject>();



    /// <summary>
    /// Spawns troop.moveSpeed tiles in each direction: i 0 is up, 1 down, 2 left and 3 right, each
    /// tile j + 1 cells out. With moveSpeed 2 that makes 8 tiles at (0,±1), (0,±2), (±1,0) and
    /// (±2,0). Tiles are children at local z -1, named by j for Movement's jump count. Each has a
    /// Move component, which then removes tiles over occupied cells. Existing tiles are not cleared
    /// first.
    /// </summary>
    void canMove()
    {
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < troop.moveSpeed; j++)
            {
                switch (i)
                {
                    case 0:
                        {

                            GameObject tileSelector = new GameObject();
                            selectables.Push(tileSelector);
                            tileSelector.AddComponent<SpriteRenderer>().sprite = canMoveArt;
                            tileSelector.AddComponent<BoxCollider2D>().isTrigger = true;
                            tileSelector.AddComponent<Move>();
                            tileSelector.name = j.ToString();
                            // Parenting comes first so that the localPosition below is measured
                            // from the squad.
                            tileSelector.transform.parent = transform;
                            tileSelector.transform.localPosition = new Vector3(0, j + 1, -1);
                            // Half-transparent black marks move tiles; canAttack uses
                            // half-transparent red.
                            Color rendColor = Color.black;
                            rendColor.a = 0.5f;
                            tileSelector.GetComponent<SpriteRenderer>().color = rendColor;

                        }
                        break;
                    case 1:
                        {

                            GameObject tileSelector = new GameObject();
                            selectables.Push(tileSelector);
                            tileSelector.AddComponent<SpriteRenderer>().sprite = canMoveArt;
                            tileSelector.AddComponent<BoxCollider2D>().isTrigger = true;
                            tileSelector.AddComponent<Move>();
                            tileSelector.name = j.ToString();
                            tileSelector.transform.parent = transform;
                            tileSelector.transform.localPosition = new Vector3(0, -j - 1, -1);
                            Color rendColor = Color.black;
                            rendColor.a = 0.5f;
                            tileSelector.GetComponent<SpriteRenderer>().color = rendColor;
                        }
                        break;
                    case 2:
                        {

                            GameObject tileSelector = new GameObject();
                            selectables.Push(tileSelector);
                            tileSelector.AddComponent<SpriteRenderer>().sprite = canMoveArt;
                            tileSelector.AddComponent<BoxCollider2D>().isTrigger = true;
                            tileSelector.AddComponent<Move>();
                            tileSelector.name = j.ToString();
                            tileSelector.transform.parent = transform;
                            // The Vector3Int converts to Vector3 implicitly, so left and right
                            // tiles land the same way as the up and down ones.
                            tileSelector.transform.localPosition = new Vector3Int(-j - 1, 0, -1);
                            Color rendColor = Color.black;
                            rendColor.a = 0.5f;
                            tileSelector.GetComponent<SpriteRenderer>().color = rendColor;
                        }
                        break;
                    case 3:
                        {

                            GameObject tileSelector = new GameObject();
                            selectables.Push(tileSelector);
                            tileSelector.AddComponent<SpriteRenderer>().sprite = canMoveArt;
                            tileSelector.AddComponent<BoxCollider2D>().isTrigger = true;
                            tileSelector.AddComponent<Move>();
                            tileSelector.name = j.ToString();
                            tileSelector.transform.parent = transform;
                            tileSelector.transform.localPosition = new Vector3Int(j + 1, 0, -1);
                            Color rendColor = Color.black;
                            rendColor.a = 0.5f;
                            tileSelector.GetComponent<SpriteRenderer>().color = rendColor;
                        }
                        break;
                }
            }

        }
        _actionMenu.SetActive(false);
    }
    /// <summary>
    /// Same layout as canMove, but with troop.atkLimit tiles in each direction and an Attack
    /// component on each. Attack has no Start check, so tiles over occupied cells are kept, and a
    /// click resolves against whichever enemy stands there.
    /// </summary>
    void canAttack()
    {
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < troop.atkLimit; j++)
            {
                switch (i)
                {
                    case 0:
                        {

                            GameObject tileSelector = new GameObject();
                            selectables.Push(tileSelector);
                            tileSelector.AddComponent<SpriteRenderer>().sprite = canMoveArt;
                            tileSelector.AddComponent<BoxCollider2D>().isTrigger = true;
                            tileSelector.AddComponent<Attack>();
                            tileSelector.name = j.ToString();
                            tileSelector.transform.parent = transform;
                            tileSelector.transform.localPosition = new Vector3(0, j + 1, -1);
                            Color rendColor = Color.red;
                            rendColor.a = 0.5f;
                            tileSelector.GetComponent<SpriteRenderer>().color = rendColor;
                        }
                        break;
                    case 1:
                        {

                            GameObject tileSelector = new GameObject();
                            selectables.Push(tileSelector);
                            tileSelector.AddComponent<SpriteRenderer>().sprite = canMoveArt;
                            tileSelector.AddComponent<BoxCollider2D>().isTrigger = true;
                            tileSelector.AddComponent<Attack>();
                            tileSelector.name = j.ToString();
                            tileSelector.transform.parent = transform;
                            tileSelector.transform.localPosition = new Vector3(0, -j - 1, -1);
                            Color rendColor = Color.red;
                            rendColor.a = 0.5f;
                            tileSelector.GetComponent<SpriteRenderer>().color = rendColor;
                        }
                        break;
                    case 2:
                        {

                            GameObject tileSelector = new GameObject();
                            selectables.Push(tileSelector);
                            tileSelector.AddComponent<SpriteRenderer>().sprite = canMoveArt;
                            tileSelector.AddComponent<BoxCollider2D>().isTrigger = true;
                            tileSelector.AddComponent<Attack>();
                            tileSelector.name = j.ToString();
                            tileSelector.transform.parent = transform;
                            tileSelector.transform.localPosition = new Vector3Int(-j - 1, 0, -1);
                            Color rendColor = Color.red;
                            rendColor.a = 0.5f;
                            tileSelector.GetComponent<SpriteRenderer>().color = rendColor;
                        }
                        break;
                    case 3:
                        {

                            GameObject tileSelector = new GameObject();
                            selectables.Push(tileSelector);
                            tileSelector.AddComponent<SpriteRenderer>().sprite = canMoveArt;
                            tileSelector.AddComponent<BoxCollider2D>().isTrigger = true;
                            tileSelector.AddComponent<Attack>();
                            tileSelector.name = j.ToString();
                            tileSelector.transform.parent = transform;
                            tileSelector.transform.localPosition = new Vector3Int(j+1, 0, -1);
                            Color rendColor = Color.red;
                            rendColor.a = 0.5f;
                            tileSelector.GetComponent<SpriteRenderer>().color = rendColor;
                        }
                        break;
                }
            }

        }
        _actionMenu.SetActive(false);
    }

    /// <summary>
    /// Sets state first, then acts. Idle hides the menu and Selected shows it unless done; both
    /// destroy every tile. Move and Attack add tiles on top of any that remain.
    /// </summary>
    public void UpState(squadState _state)
    {
        state = _state;
        switch (state)
        {
            case squadState.Idle:
                _actionMenu.SetActive(false);
                while (selectables.Count > 0)
                {
                    // Peek before Pop so the destroyed object is the one removed. Unity destroys
                    // it at the end of the frame, but the stack is emptied now.
                    Destroy(selectables.Peek());
                    selectables.Pop();
                }
                break;
            case squadState.Selected:
                _actionMenu.SetActive(!done);
                while (selectables.Count > 0)
                {
                    Destroy(selectables.Peek());
                    selectables.Pop();
                }
                break;
            case squadState.Move:
                canMove();
                break;
            case squadState.Attack:
                canAttack();
                break;
        }
    }
    private void OnMouseDown()
    {
        // Only squads of the player whose turn it is respond; enemy squads are reached through
        // Attack tiles.
        if (thisOwner == GameManager.inst.CurrentPlayer)
        {
            _audioSource.clip = _clickSquad;
            _audioSource.Play();
            // vail is shown when the squad is at or above maxHealth.
            if (squadNum >= troop.maxHealth)
            {
                vail.SetActive(true);
            }
            else
            {
                vail.SetActive(false);
            }

            // currentTarget must already point at a squad object. The old target is set to Idle so
            // its tiles and menu go away.
            if (GameManager.inst.currentTarget != this.gameObject)
            {
                GameManager.inst.currentTarget.GetComponent<Squad>().UpState(squadState.Idle);
            }
            GameManager.inst.currentTarget = this.gameObject;
            // Clicking the selected squad again deselects it; clicking it from Move or Attack
            // returns it to Selected and clears the tiles.
            if (state != squadState.Selected)
            {
                UpState(squadState.Selected);
            }
            else
            {
                UpState(squadState.Idle);
            }
        }
    }
    public enum squadState
    {
        Idle,
        Selected,
        Move,
        Attack
    }
}
