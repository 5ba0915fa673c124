/*
 * Reacts when the player enters the trap trigger. In neighbor mode it blinks on the radar and
 * sounds an alert for two seconds, and in thief mode it tells the game manager the player was hit.
 */
using UnityEngine;

public class Trap : MonoBehaviour {

	public int trapId;

	void Start () {
		
	}

	void Update () {
	
	}

	public virtual void OnTriggerEnter(Collider other){ 
		if(other.gameObject.tag == Constant.TAG.PLAYER){
			// The collider is turned off to stop repeat hits and turned back on after two seconds,
			// but in any other mode it stays off.
			GetComponent<Collider> ().enabled = false;
			if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Neighbor) {	
				GetComponent<BlinkInRadar> ().enabled = true;
				FindObjectOfType<SoundManager> ().PlayTrapAlert ();
				Invoke("enableCollider",2);
				Invoke("disableBlinking",2);
			}else if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Theif) {
				FindObjectOfType<GameManagerMultiplayer> ().PlayerHitTrap ();
				Invoke("enableCollider",2);
			}
		}
	}

	void enableCollider(){
		GetComponent<Collider> ().enabled = true;
	}

	void disableBlinking(){
		GetComponent<BlinkInRadar> ().enabled = false;
	}

	void Enable(){
		GameObject.FindGameObjectWithTag ("HUD").GetComponent<HUD> ().EnableControls();
	}
}
