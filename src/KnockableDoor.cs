/*
 * Each time it is enabled, turns the DoorManual on, except in episode 3 level 4, where a door
 * marked knockable has it turned off.
 */
using UnityEngine;

public class KnockableDoor : MonoBehaviour {

	public bool IsDoorKnockable = false;
	void OnEnable () {

		GetComponent<DoorManual> ().enabled = true;
		if (Constant.CurrEP == 3 && Constant.CurrLevel == 4) {
			if (IsDoorKnockable) {
				GetComponent<DoorManual> ().enabled = false;
			}
		} 
		else {

			GetComponent<DoorManual> ().enabled = true;
		}
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
