/*
 * Keeps a singleton that records troop drags as undoable commands and resolves fights when a turn
 * ends. Move stores the reported drag state and, when a release changed the target's position,
 * adds a DragTroop to a MoveTroop history. UndoAction asks that same history to undo. EndTurn
 * switches the player and then clears the history, so moves from a finished turn can no longer be
 * undone.
 */
using UnityEngine;
using TMPro;

public class ActionManager : MonoBehaviour
{

    /// <summary>
    /// Set by the first instance to wake; a later instance leaves it pointing at the first one.
    /// </summary>
    public static ActionManager inst;

    [SerializeField]
    private GameObject[] spawners;
    public GameObject target;
    MoveTroop _moveTroop;

    public moveState _moveState;

    [SerializeField]
    private TMP_Text AmountMove;

    [SerializeField]
    private GameObject vail;



    public void Awake()
    {
        if (inst == null)
        {
            inst = this;
        }
    }
    void Start()
    {
        // Move and UndoAction both use this history, so they only work once Start has run.
        _moveTroop = new MoveTroop();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Move(moveState s)
    {
        _moveState = s;
        // target must carry a Troop_Object; its lastMove is compared with its current position
        // below.
        Troop_Object troop = target.GetComponent<Troop_Object>();
        // Only a release off the cell where the press found the troop is a move to undo.
        if (s == moveState.move && troop.transform.position != troop.lastMove)
        {
            _moveTroop.AddCommand(new DragTroop(troop));
        }
    }
    public void UndoAction()
    {
        _moveTroop.UndoCommand();

    }

    public void EndTurn()
    {
        switch (GameManager.inst.CurrentPlayer)
        {
            // When player 1's turn ends, every surviving team-0 troop is paired with every team-1
            // troop, and each pair within 2 world units fights once. For example, troops at (0,0)
            // and (2,0) are exactly 2 apart and fight, while troops at (0,0) and (2,1) are about
            // 2.24 apart and do not.
            case 1:
                GameManager.inst.CurrentPlayer = 2;
                // Destroyed troops leave null slots in the team arrays, so those are skipped.
                for (int i = 0; i < GameManager.inst.teams[0].Length; i++)
                {
                    for (int j = 0; j < GameManager.inst.teams[1].Length; j++)
                    {
                        if (GameManager.inst.teams[0][i] != null && GameManager.inst.teams[1][j] != null)
                        if (Vector3.Distance(GameManager.inst.teams[0][i].transform.position, GameManager.inst.teams[1][j].transform.position) <= 2)
                        {
                            // The team-0 troop is passed as the target, so Execute calls the
                            // team-1 troop's Fight.
                            ICommand attackCommand = new Battle(GameManager.inst.teams[0][i], GameManager.inst.teams[1][j]);
                            attackCommand.Execute();
                        }
                    }
                }
                break;
            // Ending player 2's turn runs no fights.
            case 2:
                GameManager.inst.CurrentPlayer = 1;
                break;
            default:
                break;
        }
        // This runs for any player value, including the ones the switch ignores.
        _moveTroop.commands.Clear();
    }
}
