/*
 * Holds two ten-slot troop rosters, shown under a Teams header in the Inspector.
 */
using UnityEngine;

    public class MakingTeams : MonoBehaviour
    {
        [Header("Teams")]
        public Troop[] playerTeam_1 = new Troop[10];
        public Troop[] playerTeam_2 = new Troop[10];

        public void AddTroop()
        {

        }
    }
