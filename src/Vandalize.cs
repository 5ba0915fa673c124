using UnityEngine;

public class Vandalize : MonoBehaviour
{
	private HUD mHud;
	// Start is called before the first frame update
	void Start () {
		mHud = GameObject.FindGameObjectWithTag (Constant.TAG.HUD).GetComponent<HUD> ();
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Each entry while paintSpray is set schedules another levelWinSituation call five seconds
	/// later. Leaving the trigger only hides the button.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM && PreferenceManager.paintSpray) {
			mHud.ShowVandalizeButton ();
			Invoke ("levelWinSituation", 5f);
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM) {
			mHud.HideVandalizeButton();
		}
	}

	void levelWinSituation()
	{
		mHud.ShowLevelWin ();
	}
}
