/*
 * At start, in episode 1 only, marks every door listed for the current level (1–4) as closed
 * through DoorManual.isClosedDoor. Other levels or episodes leave all doors untouched.
 */
using UnityEngine;

public class LevelBoundedArea : MonoBehaviour {

	// Use this for initialization
	public GameObject[] doorsGameObjects;
	public GameObject[] doorsGameObjects2;
	public GameObject[] doorsGameObjects3;
	public GameObject[] doorsGameObjects4;
	void Start () {

		// The level comes from saved preferences and the episode from Constant, so both need their
		// values before this Start runs; each listed object needs a DoorManual.
		if (PreferenceManager.getCurrentLevel () == 1 && Constant.CurrEP == 1) {

			for (int i = 0; i < doorsGameObjects.Length; i++) {
				doorsGameObjects [i].GetComponent<DoorManual> ().isClosedDoor = true;
			}
		} 
		else if (PreferenceManager.getCurrentLevel() == 2 && Constant.CurrEP == 1) {
			for (int i = 0; i < doorsGameObjects2.Length; i++) {
				doorsGameObjects2 [i].GetComponent<DoorManual> ().isClosedDoor = true;
			}
		}
		else if (PreferenceManager.getCurrentLevel() == 3 && Constant.CurrEP == 1) {
			for (int i = 0; i < doorsGameObjects3.Length; i++) {
				doorsGameObjects3 [i].GetComponent<DoorManual> ().isClosedDoor = true;
			}
		}
		else if (PreferenceManager.getCurrentLevel() == 4 && Constant.CurrEP == 1) {
			for (int i = 0; i < doorsGameObjects4.Length; i++) {
				doorsGameObjects4 [i].GetComponent<DoorManual> ().isClosedDoor = true;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
