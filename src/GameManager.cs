/*
 * Holds match-wide state as a single shared instance: the current game phase and the one before
 * it, the troops of both teams, the active player, and victory point tallies with their sprite
 * displays. Awake sets the static reference and gives each team three slots, so the team arrays
 * exist before other scripts fill them in Start. Spawning code writes troops into teams and then
 * calls SplitTeams to mirror them into the per-team arrays.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    [HideInInspector] public static GameManager inst;
    public GameState state;
    public GameState oldState;

    public GameObject[] Team1;
    public GameObject[] Team2;
    public GameObject[][] teams = new GameObject[2][];

    public int CurrentPlayer;
    public GameObject currentTarget;

    public int VictoryPointsT1 = 0;
    public int VictoryPointsT2 = 0;

    public SpriteRenderer[] _vicPointsT1;
    public SpriteRenderer[] _vicPointsT2;

    public GameObject[] capturePoints;

    #region BAD SystemS
    void Awake()
    {
        // Only the first instance to wake becomes the shared one; a later instance keeps running
        // but is not reachable through inst.
        if (inst == null)
            inst = this;

        // Three slots per team; indexes 0 and 1 match the player number that spawning uses.
        teams[0] = new GameObject[3];
        teams[1] = new GameObject[3];
    }

    void Start()
    {
        StartCoroutine(GameObject.Find("EventSystem").GetComponent<SceneChange>().sceneTransitionIntro());
    }

    public void UpState(GameState newState)
    {
        // The previous phase is saved before switching, so callers can still see where the game
        // came from.
        oldState = state;
        state = newState;

        switch (state)
        {
            case GameState.StartGame:
                break;

            case GameState.StartTurn:
                break;

            case GameState.TurnActions:
                break;

            case GameState.EndTurn:
                break;

            case GameState.EndRound:
                break;

            case GameState.EndGame:
                break;
        }
    }
    public bool CheckUpState(GameState cState)
    {
        return state == cState;
    }

    public void SplitTeams() //This Function was made for the intial spawning as a way to 
    //convert the Team[][] to Game Object[]
    {
        // Assigns the same array references, so later writes into teams[0] or teams[1] also show
        // up in Team1 and Team2.
        Team1 = teams[0];
        Team2 = teams[1];
    }
    #endregion
}
public enum GameState
{
    StartGame,

    StartTurn,

    TurnActions,

    EndTurn,

    EndRound,

    EndGame,
}
