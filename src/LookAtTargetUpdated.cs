/*
 * Runs a cinematic camera. When enabled with a target it hides the enemy's secondary camera, the
 * HUD items and the hint bar, then aims CinematicCamera at target every frame. An enemy entering
 * the trigger switches back to the secondary camera. A thrown blanket retargets to the object
 * tagged MissTBody and shakes the camera for half a second.
 */
using UnityEngine;

public class LookAtTargetUpdated : MonoBehaviour {

	public Transform target;
	public GameObject CinematicCamera;

	
	void OnEnable(){
		if (target != null) {
			
			GameObject.FindGameObjectWithTag (Constant.TAG.ENEMY).GetComponent<WayPointMovement> ().SecondaryCamera.SetActive (false);
			
			FindObjectOfType<HUD> ().HUDITems.SetActive (false);
			GameObject.FindGameObjectWithTag ("Hint").GetComponent<HintManager> ().HideHintBar ();
		}
	}
	// Update is called once per frame
	void Update () {
		if (target != null) {
			CinematicCamera.transform.LookAt(target);
		}
	}

	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == Constant.TAG.ENEMY) {
			
			GameObject.FindGameObjectWithTag (Constant.TAG.ENEMY).GetComponent<WayPointMovement> ().SecondaryCamera.SetActive (true);
			CinematicCamera.SetActive (false);
		} 
		else if (other.gameObject.tag == "ThrownBlanket") {
			target = GameObject.FindGameObjectWithTag("MissTBody").transform;
			iTween.ShakeRotation(CinematicCamera,Vector3.one*3,0.5F);
		}
	}
}
