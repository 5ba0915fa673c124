/*
 * An interactable that, when collected, hides its interaction button, collect canvas and collider,
 * then reveals a key while sliding mObject to local (1, 0, 0) over one second.
 */
using UnityEngine;

public class KeyBeneathDoorMat : Interactable {

	public GameObject key;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag (Constant.TAG.MANAGER).GetComponent<GameManager> ();
	}
	
	public override void onCollection(){
		interactionBtn.SetActive (false);
		if (collectCanvas != null) {
			collectCanvas.SetActive (false);
		}
		if (objCol != null) {
			objCol.enabled = false;
		}
		EnableKeyObject ();
	}

	public void EnableKeyObject() {
		iTween.MoveTo(mObject, iTween.Hash("position", new Vector3(1,0,0), "time", 1f,"islocal",true));
		key .SetActive(true);
	}
}
