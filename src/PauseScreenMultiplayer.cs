/*
 * Pause menu for multiplayer. Resume hands control back to the UI controller, while Home logs
 * where the player left and drops the Photon connection before loading the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScreenMultiplayer : MonoBehaviour {

	void OnEnable () {
		Constant.LogDesignEvent ("Multiplayer:Pause:Show");
	}

	void OnDisable () {
	}

	void LoadMenu()
	{
		PhotonConnectionManager.instance.DisableConnection ();
		SceneManager.LoadScene (Constant.SCENE.MAIN_MENU);		
	}

	public void OnResumePressed()
	{
		Constant.LogDesignEvent ("Multiplayer:Pause:Resume");

		FindObjectOfType<MultiplayerUIController>().ResumeGame();
		gameObject.SetActive (false);
	}

	public void OnHomePressed()
	{
		string level;
		// A tutorial value of 0 gives Tutorial1, 1 gives Tutorial2, and 2 or more gives
		// RealGameplay.
		if (PreferenceManager.getIsTutorialLevelsWithBot () < 2) {
			level = "Tutorial" + (PreferenceManager.getIsTutorialLevelsWithBot () + 1).ToString ();
			
		} else {
			level = "RealGameplay";
		}
		string mode = CentralVariables.GAME_MODE.ToString ();
		if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.None) {
			mode = "Connecting";
		}

		string TutorialStep = CentralVariables.Tutorial_Step.ToString ();
		// The tutorial step is added to the event only inside a tutorial and only once a mode is
		// set.
		if (PreferenceManager.getIsTutorialLevelsWithBot () < 2 && mode != "Connecting") {
			Constant.LogDesignEvent ("Multiplayer:PauseScreen_Home:" + level + ":" + mode + ":" + TutorialStep);
		} else {
			Constant.LogDesignEvent ("Multiplayer:PauseScreen_Home:" + level + ":" + mode);
		}
		LoadMenu();
	}



}
