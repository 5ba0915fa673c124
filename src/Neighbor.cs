/*
 * Reports a catch for the neighbor side when a player trigger enters this collider and a ray from
 * raycastPoint toward it hits the player first. Anything in between therefore blocks the catch.
 * The ray is drawn red for ten seconds in the editor.
 */
using UnityEngine;

public class Neighbor : MonoBehaviour {
	public Transform raycastPoint;

	void Start () {
	
	}
	
	void Update () {
	
	}
	void OnTriggerEnter(Collider col){
		RaycastHit hitscan;
		if (col.gameObject.tag == Constant.TAG.PlayerTrigger) {
			if (Physics.Raycast (raycastPoint.position, col.gameObject.transform.position-raycastPoint.position,out hitscan)) {
				Debug.DrawRay(raycastPoint.position, col.gameObject.transform.position-raycastPoint.position,Color.red,10);
				if (hitscan.collider.gameObject.tag == Constant.TAG.PLAYER) {
					FindObjectOfType<GameManagerMultiplayer> ().MissionComplete (CentralVariables.MP_MODE.Neighbor, CentralVariables.Mission_State.Caught);
				}
			}
		}
	}
}
