/*
 * Shows the objective panel for the player's role and clears the gift-collected flag for the new
 * round. After a ten-second countdown it hands over to the launch popup and the game controls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameModePopup : MonoBehaviour {
	public GameObject theifPanel;
	public GameObject NeighborPanel;
	public Text timerText;
	public MultiplayerUIController mUIController;
	public GameManagerMultiplayer mGameManagerMultiplayer;

	void Start () {
		
	}

	void OnEnable () {
		
		theifPanel.SetActive(CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Theif);
		NeighborPanel.SetActive(CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Neighbor);
		Constant.IsGiftBoxAlreadyCollected = false;
		Constant.LogDesignEvent ("Multiplayer:Objective");

		StartCoroutine (TimerForPopUp ());
	}
	

	void Update () {
	}

	IEnumerator TimerForPopUp()
	{
		// The text shows 9 after the first second and 0 after the tenth. launchControls still runs
		// after SetActive(false) because no yield comes between them.
		int timer = 10;
		while (timer > 0) {		
			yield return new WaitForSeconds (1);
			timer--;
			timerText.text = timer.ToString ();
		}
		mUIController.ShowGameLaunchPopup ();
		gameObject.SetActive (false);
		mGameManagerMultiplayer.launchControls();
	}
}
