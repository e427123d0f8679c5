/*
 * At start, this makes one copy of the template troop for each entry in the assigned Team and
 * places it at a spawner child. Each copy goes on its player's layer and into the shared
 * GameManager team slots. The manager is then told to copy those slots into its per-team arrays.
 */
using UnityEngine;

    public class SpawnTroops : MonoBehaviour
    {
    public Team Team;
    public GameObject newTroop;
    GameManager gameManager;
    [SerializeField] GameObject[] Spawners;
    public int player;

        private void Awake()
        {
            // Every direct child of this object is treated as a spawner.
            Spawners = new GameObject[transform.childCount];

            for (int i = 0; i < transform.childCount; i++)
            {
                Spawners[i] = transform.GetChild(i).gameObject;
            }
        }

        void Start()
        {
        SpawnTeam(player);
        
    }
    public void SpawnTeam(int Player)
    {
        Debug.Log(Team.troops.Length);
        Debug.Log(Spawners.Length);

        for (int i = 0; i <= Team.troops.Length - 1; i++)
        {


            // The template is changed before each Instantiate, so each copy takes the troop data
            // set just before it is made; Troop_Object.Awake reads that data when the copy is
            // created.
            newTroop.GetComponent<Troop_Object>().Troop = Team.troops[i];
            newTroop.name = Team.troops[i].name;

            GameObject p = Instantiate(newTroop);
            for (int j = 0; j <= Spawners.Length - 1; j++)
            {
                if (Spawners[j].transform.childCount == 0)
                {
                    Debug.Log("Spawned");
                    p.transform.position = Spawners[i].transform.position;
                }
            }
            // A troop that is still at this object's position is reported as not placed.
            if (p.transform.position == this.transform.position)
            {
                Debug.Log(p.name + " couldn't spawn correctly");
            }

            

                // Player 0 goes on layer 7 and player 1 on layer 8.
                p.layer = Player + 7;

            // The manager's team arrays have three slots each, so a team with more than three
            // troops throws here.
            GameManager.inst.teams[Player][i] = p;
        }

        GameManager.inst.SplitTeams();
    }
    }
