/*
 * Soldier data only: its team and one material per team.
 */
using UnityEngine;

public class NPCBehaviour : MonoBehaviour
{
    public NPCTeams Team;
    public Material MaterialTeamA;
    public Material MaterialTeamB;
}
