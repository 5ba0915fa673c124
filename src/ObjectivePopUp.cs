/*
 * Adds the mission objective to the popup text and counts down fifteen seconds, showing 14 down to
 * 0. It then waits one more second, hides itself and starts the game controls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ObjectivePopUp : MonoBehaviour {

	public GameManagerMultiplayer mGameManagerMultiplayer;
	private int mTimer = 15;
	public Text mtimerText;

	public Text objective;
	void Start () {
		objective.text = objective.text + CentralVariables.MISSION_OBJECTIVE;
		StartCoroutine (TimerForPopUp ());
	}

	void Update () {
	
	}

	IEnumerator TimerForPopUp()
	{
		while (mTimer > 0) {		
			yield return new WaitForSeconds (1);
			mTimer--;
			mtimerText.text = mTimer.ToString ();
		}
		yield return new WaitForSeconds (1);
		gameObject.SetActive (false);
		mGameManagerMultiplayer.launchControls ();
	}
}
