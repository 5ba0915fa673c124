using UnityEngine;
using System.Collections;

public class HUD : MonoBehaviour {

	public static event BasicCallBack ThrowObjectByForce;

	public GameObject joyStick;
	public GameObject HUDITems;
	public GameObject PizzaInHand;
	public GameObject PizzaInHandAfterBake;
	public GameObject CupInHand;
	public GameObject necklace;
	public bool isLevelWon;
	public ControlsAdapter multiplayerControlAdapter;

	public void ShowLevelWin () {
	}

	public void LevelFailed (int reason) {
	}

	public void EnableControls () {
	}

	public void OnPausePressed () {
	}

	public IEnumerator LowerTheBgSound () {
		yield break;
	}

	public void ShowInteractionBtn () {
	}

	public void HideInteractionBtn () {
	}

	public void ShowPickingBtn () {
	}

	public void ShowRotateTutorialScreen () {
	}

	public void HideRotateTutorialScreen () {
	}

	public void ShowForwardTutorialScreen () {
	}

	public void HideForwardTutorialScreen () {
	}

	public void HideBackwardTutorial () {
	}

	public void PlayerMovementZeroSpeed () {
	}

	public void PlayerMovementSpeedRegain () {
	}

	public void showRadarTutorial () {
	}

	public void EnableHideTutorialPanel () {
	}

	public void DisableHideTutorialPanelUpdated () {
	}

	public void ShowLabColliderPopUp () {
	}

	public void HideLabColliderPopUp () {
	}

	public void ShowLightOnOffButton (LightOnOFF light) {
	}

	public void HideLightOnOffButton (LightOnOFF light) {
	}

	public void ShowVandalizeButton () {
	}

	public void HideVandalizeButton () {
	}

	public void OnThrowButtonEnable () {
	}

	public void OnThrowButtonDisable () {
	}

	public void incrementLevel9Counter () {
	}

	public int getLevel9Counter () {
		return 0;
	}

	public void resetLevel9Counter () {
	}
}
