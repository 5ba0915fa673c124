using UnityEngine;
using UnityEngine.UI;

public class MultiplayerUIController : MonoBehaviour {

	public GameObject Assistant;
	public Text AssistantText;
	public GameObject Caution;
	public GameObject LevelWinScreen, LevelFailScreen, LevelDrawScreen;
	public Text WinText, LoseText;
	public GameObject NotEnoughCoins;
	public GameObject ResponsePopup;
	public GameObject gameModePopup;
	public GameObject NeighbourSecondaryCamera, ThiefSecondaryCamera;
	public int levelTime;
	public ControlsAdapter mControlAdapter;

	public void Connect () {
	}

	public void MatchFound () {
	}

	public void ShowGameModePopup () {
	}

	public void ShowGameLaunchPopup () {
	}

	public void StartGameplay (int levelTime) {
	}

	// Invoked by name from GameManagerMultiplayer.launchControls.
	public void EnableMultiplayerSecondaryCamera () {
	}

	public void DisableControls () {
	}

	public void OnStandPressed () {
	}

	public void OnPauseBtnPressed () {
	}

	public void ResumeGame () {
	}

	public void OnHomePressed () {
	}

	public void LevelWinLose (CentralVariables.MP_MODE winner, CentralVariables.Mission_State missionState) {
	}

	public void ShowReplayConfirmationPopup () {
	}

	public void RematchAccepted () {
	}
}
