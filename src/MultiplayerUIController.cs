using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MultiplayerUIController : MonoBehaviour {

	public GameObject Assistant;
	public Text AssistantText;
	public GameObject Caution;
	public GameObject LevelWinScreen, LevelFailScreen, LevelDrawScreen;
	public Text WinText, LoseText, DrawText;
	public GameObject NotEnoughCoins;
	public GameObject ResponsePopup;
	public GameObject gameModePopup;
	public GameObject NeighbourSecondaryCamera, ThiefSecondaryCamera;
	public int levelTime;
	public ControlsAdapter mControlAdapter;
	public GameManagerMultiplayer mGameManagerMultiplayer;
	public ConnectingPopupTextHandling connectingPopup;
	public GameObject TrapSelectPopup, GameLaunchPopup, PauseScreen, ReplayConfirmationPopup, Cinematic;
	public Text TimerText;

	public void Connect () {
		PhotonConnectionManager.instance.Connect ();
	}

	public void MatchFound () {
		connectingPopup.MatchFound ();
	}

	/// <summary>
	/// The neighbour's first match opens with the trap choice (TrapSelect launches it); every other
	/// first match with the role objective. Rematches open gameModePopup themselves.
	/// </summary>
	public void ShowGameModePopup () {
		connectingPopup.gameObject.SetActive (false);
		if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Neighbor) {
			TrapSelectPopup.SetActive (true);
		} else {
			gameModePopup.SetActive (true);
		}
	}

	public void ShowGameLaunchPopup () {
		GameLaunchPopup.SetActive (true);
	}

	/// <summary>
	/// Called by launchControls each round: places the level, gives the controls back and runs the
	/// match clock, which ends the round as TimeUp at 0.
	/// </summary>
	public void StartGameplay (int levelTime) {
		this.levelTime = levelTime;
		mGameManagerMultiplayer.SpawnLevel ();
		mGameManagerMultiplayer.enableControls ();
		StopCoroutine ("MatchTimer");
		StartCoroutine ("MatchTimer");
	}

	IEnumerator MatchTimer () {
		while (levelTime > 0) {
			TimerText.text = (levelTime / 60) + ":" + (levelTime % 60).ToString ("00");
			yield return new WaitForSeconds (1);
			levelTime--;
		}
		TimerText.text = "0:00";
		mGameManagerMultiplayer.MissionComplete (CentralVariables.MP_MODE.None, CentralVariables.Mission_State.TimeUp);
	}

	// Invoked by name from GameManagerMultiplayer.launchControls: the view of the opponent.
	public void EnableMultiplayerSecondaryCamera () {
		GameObject cam = CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Theif ? NeighbourSecondaryCamera : ThiefSecondaryCamera;
		cam.GetComponent<Camera> ().enabled = true;
	}

	public void DisableControls () {
		mGameManagerMultiplayer.DisableControls ();
	}

	public void OnStandPressed () {
		mControlAdapter.OnStandPressed ();
	}

	public void OnPauseBtnPressed () {
		PauseScreen.SetActive (true);
	}

	public void ResumeGame () {
		PauseScreen.SetActive (false);
	}

	public void OnHomePressed () {
		PhotonConnectionManager.instance.DisableConnection ();
		SceneManager.LoadScene (Constant.SCENE.MAIN_MENU);
	}

	/// <summary>
	/// Caught plays the cinematic, which shows the win or fail screen itself. A tutorial match moves
	/// the tutorial counter on before the result screen reads it.
	/// </summary>
	public void LevelWinLose (CentralVariables.MP_MODE winner, CentralVariables.Mission_State missionState) {
		StopCoroutine ("MatchTimer");
		if (PreferenceManager.getIsTutorialLevelsWithBot () < 2) {
			PreferenceManager.setIsTutorialLevelsWithBot (PreferenceManager.getIsTutorialLevelsWithBot () + 1);
		}
		string result = CommonMethods.GetResultStringForStatus (winner, missionState);
		if (missionState == CentralVariables.Mission_State.Caught) {
			Cinematic.SetActive (true);
		} else if (missionState == CentralVariables.Mission_State.TimeUp) {
			DrawText.text = result;
			LevelDrawScreen.SetActive (true);
		} else if (winner == CentralVariables.GAME_MODE) {
			WinText.text = result;
			LevelWinScreen.SetActive (true);
		} else {
			LoseText.text = result;
			LevelFailScreen.SetActive (true);
		}
	}

	public void ShowReplayConfirmationPopup () {
		ReplayConfirmationPopup.SetActive (true);
	}

	// Closing the invitation also stops its 10 s timeout, which would drop the connection.
	public void RematchAccepted () {
		ReplayConfirmationPopup.SetActive (false);
		ResponsePopup.SetActive (false);
	}
}
