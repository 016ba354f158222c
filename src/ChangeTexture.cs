/*
 * At start, gives this mesh the parent NPCBehaviour's team A or team B material according to its
 * Team; any other value keeps the existing material.
 */
using UnityEngine;

public class ChangeTexture : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if(GetComponentInParent<NPCBehaviour>().Team == NPCTeams.TeamA)
        {
            GetComponent<MeshRenderer>().material = GetComponentInParent<NPCBehaviour>().MaterialTeamA;
        }
        else if (GetComponentInParent<NPCBehaviour>().Team == NPCTeams.TeamB)
        {
            GetComponent<MeshRenderer>().material = GetComponentInParent<NPCBehaviour>().MaterialTeamB;
        }
	}

}
