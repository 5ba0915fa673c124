/*
 * Sets up the lab once per saved game: on the first player entry into the trigger, or at start
 * when the saved flag is already set, it shows cover, gloves and mask and puts three cards at
 * distinct random slots. After a first entry a child camera turns on 4 s later, hiding the HUD
 * pop-up, and off 4 s after that. Leaving the trigger deactivates the whole object.
 */
using UnityEngine;

public class LabObjects : MonoBehaviour {

	 /// <summary>
	 /// Static, so the HUD pop-up is shown at most once per app run across all instances.
	 /// </summary>
	 static bool oneCheck = false;
	public GameObject Cover;
	public GameObject gloves;
	public GameObject mask;
	public GameObject card1;
	public GameObject card2;
	public GameObject card3;

	public GameObject[] cardPos;

	int pos1;
	int pos2;
	int pos3;
	// Use this for initialization
	void Start () {
		if (PreferenceManager.getLabColliderChecked ()) {
			LabObjectsEnable();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == Constant.TAG.PLAYER) {
			if (PreferenceManager.getLabColliderChecked() == false) {
				// The camera sequence runs only on this first entry, not when Start restores the
				// saved state.
				Invoke ("EnableCamera", 4f);
				LabObjectsEnable ();
				PreferenceManager.setLabColliderChecked(true);
			}
		}
	}
	void LabObjectsEnable(){
		Cover .SetActive(true);
		gloves .SetActive(true);
		mask .SetActive(true);
		// The integer Random.Range excludes its upper bound, so picks are 1–5 and index
		// cardPos[0..4]. Redraws keep the picks distinct, e.g. 2 and 2 redraws the second to 4.
		pos1 = Random.Range (1, 6);
		pos2 = Random.Range (1, 6);
		while(pos1 == pos2)
		{
			pos2 = Random.Range (1, 6);
		}
		pos3 = Random.Range (1, 6);
		while(pos3 == pos1 || pos3 == pos2)
		{
			pos3 = Random.Range (1, 6);
		}
		
		card1.transform.position = cardPos[pos1 - 1].transform.position;
		card2.transform.position = cardPos[pos2 - 1].transform.position;
		card3.transform.position = cardPos[pos3 - 1].transform.position;
		
		card1 .SetActive (true);
		card2 .SetActive (true);
		card3 .SetActive (true);

		if (oneCheck == false) {
			GameObject.FindGameObjectWithTag (Constant.TAG.HUD).GetComponent<HUD> ().ShowLabColliderPopUp ();
			oneCheck = true;
		}
	}
	void EnableCamera()
	{
		// Expects the camera to be the first child.
		gameObject.transform.GetChild (0).gameObject.SetActive (true);
		GameObject.FindGameObjectWithTag (Constant.TAG.HUD).GetComponent<HUD> ().HideLabColliderPopUp ();
		Invoke ("DisableCamera", 4f);
	}

	void DisableCamera()
	{
		gameObject.transform.GetChild (0).gameObject.SetActive (false);
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == Constant.TAG.PLAYER) {
			gameObject.SetActive (false);
		}
	}
}
