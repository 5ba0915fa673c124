/*
 * Ends the round as a thief escape when an object tagged as the player enters this trigger.
 */
using UnityEngine;

public class ExitColliders : MonoBehaviour {

	public GameManagerMultiplayer gameManagerMultiplayer;

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == Constant.TAG.PLAYER) {
			gameManagerMultiplayer.MissionComplete (CentralVariables.MP_MODE.Theif,CentralVariables.Mission_State.Escaped);
		}
	}

}
