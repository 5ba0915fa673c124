/*
 * Runs the single-player screen: it shows and hides the buttons, tutorial panels and result panels
 * that items and zones ask for, and it switches the joystick and HUD items together. The result
 * paths share isLevelWon, so after a win further wins and fails do nothing. The throw button fires
 * a static event heard by every subscribed object, and the light button acts on the light last
 * passed to ShowLightOnOffButton.
 */
using UnityEngine;
using System.Collections;

public class HUD : MonoBehaviour {

	/// <summary>
	/// The event is static, so subscribers stay attached across scenes until they unsubscribe.
	/// </summary>
	public static event BasicCallBack ThrowObjectByForce;

	public GameObject joyStick;
	public GameObject HUDITems;
	public GameObject PizzaInHand;
	public GameObject PizzaInHandAfterBake;
	public GameObject CupInHand;
	public GameObject necklace;
	public bool isLevelWon;
	public ControlsAdapter multiplayerControlAdapter;

	public GameObject levelCompletePanel, levelFailPanel, pausePanel;
	public GameObject interactionBtn, pickingBtn, lightBtn, vandalizeBtn, throwBtn;
	public GameObject rotateTutorialScreen, forwardTutorialScreen, backwardTutorialScreen, radarTutorialScreen, hideTutorialPanel, labColliderPopUp;
	public AudioSource bgSound;

	LightOnOFF currentLight;
	/// <summary>
	/// ducks counts the LowerTheBgSound coroutines now running.
	/// </summary>
	int level9Counter, ducks;
	float bgVolume;

	// The player starts each level empty-handed: the pin and the paint spray are handed over during it.
	void Start () {
		// These PreferenceManager fields are static and would otherwise carry over from the
		// previous level.
		PreferenceManager.pinPlacement = false;
		PreferenceManager.paintSpray = false;
	}

	public void ShowLevelWin () {
		if (isLevelWon)
			return;
		isLevelWon = true;
		// Hiding the joystick and items stops all input once a result is shown.
		SetControls (false);
		levelCompletePanel.SetActive (true);
	}

	public void LevelFailed (int reason) {
		if (isLevelWon)
			return;
		// reason is only logged.
		Debug.Log ("Level failed, reason " + reason);
		SetControls (false);
		levelFailPanel.SetActive (true);
	}

	public void EnableControls () {
		SetControls (true);
	}

	void SetControls (bool on) {
		HUDITems.SetActive (on);
		joyStick.SetActive (on);
	}

	// Escape pauses, pressing again resumes: time and sound stop while the pause panel is up.
	public void OnPausePressed () {
		// The panel's own state picks the direction, so a shown panel means resume.
		bool pause = !pausePanel.activeSelf;
		pausePanel.SetActive (pause);
		// A timeScale of 0 also holds WaitForSeconds coroutines, such as LowerTheBgSound, until
		// play resumes.
		Time.timeScale = pause ? 0 : 1;
		AudioListener.pause = pause;
	}

	// Ducks the background sound while a dialogue plays, then restores it once the last overlapping duck ends.
	public IEnumerator LowerTheBgSound () {
		// Only the first overlapping duck saves the volume and lowers it to 20%. At 1.0 it drops
		// to 0.2, and a second duck within 3 s keeps it there. The volume returns to 1.0 only when
		// both ducks have ended.
		if (ducks++ == 0) {
			bgVolume = bgSound.volume;
			bgSound.volume = bgVolume * 0.2f;
		}
		yield return new WaitForSeconds (3);
		if (--ducks == 0)
			bgSound.volume = bgVolume;
	}

	public void ShowInteractionBtn () {
		interactionBtn.SetActive (true);
	}

	public void HideInteractionBtn () {
		interactionBtn.SetActive (false);
	}

	public void ShowPickingBtn () {
		pickingBtn.SetActive (true);
	}

	public void ShowRotateTutorialScreen () {
		rotateTutorialScreen.SetActive (true);
	}

	public void HideRotateTutorialScreen () {
		rotateTutorialScreen.SetActive (false);
	}

	public void ShowForwardTutorialScreen () {
		forwardTutorialScreen.SetActive (true);
	}

	public void HideForwardTutorialScreen () {
		forwardTutorialScreen.SetActive (false);
	}

	public void HideBackwardTutorial () {
		backwardTutorialScreen.SetActive (false);
	}

	public void PlayerMovementZeroSpeed () {
		// Speed 0 stops the player, and PlayerMovementSpeedRegain sets the speed to a fixed 3.
		GameObject.FindGameObjectWithTag (Constant.TAG.PLAYER).GetComponent<JoyStickNew.Controller3DExample> ().movementSpeed = 0;
	}

	public void PlayerMovementSpeedRegain () {
		GameObject.FindGameObjectWithTag (Constant.TAG.PLAYER).GetComponent<JoyStickNew.Controller3DExample> ().movementSpeed = 3;
	}

	public void showRadarTutorial () {
		radarTutorialScreen.SetActive (true);
	}

	public void EnableHideTutorialPanel () {
		hideTutorialPanel.SetActive (true);
	}

	public void DisableHideTutorialPanelUpdated () {
		hideTutorialPanel.SetActive (false);
	}

	public void ShowLabColliderPopUp () {
		labColliderPopUp.SetActive (true);
	}

	public void HideLabColliderPopUp () {
		labColliderPopUp.SetActive (false);
	}

	public void ShowLightOnOffButton (LightOnOFF light) {
		currentLight = light;
		lightBtn.SetActive (true);
	}

	public void HideLightOnOffButton (LightOnOFF light) {
		lightBtn.SetActive (false);
	}

	// The light button: switches the light whose zone showed it.
	public void OnLightOnOffPressed () {
		// currentLight is null until a zone calls ShowLightOnOffButton.
		currentLight.LightOnOff ();
	}

	public void ShowVandalizeButton () {
		vandalizeBtn.SetActive (true);
	}

	public void HideVandalizeButton () {
		vandalizeBtn.SetActive (false);
	}

	public void OnThrowButtonEnable () {
		throwBtn.SetActive (true);
	}

	public void OnThrowButtonDisable () {
		throwBtn.SetActive (false);
	}

	// The throw button: every picked-up object listening is thrown.
	public void OnThrowPressed () {
		// With no subscribers nothing is thrown.
		if (ThrowObjectByForce != null)
			ThrowObjectByForce ();
	}

	/// <summary>
	/// The counter lives on this HUD, so each level's HUD starts at 0.
	/// </summary>
	public void incrementLevel9Counter () {
		level9Counter++;
	}

	public int getLevel9Counter () {
		return level9Counter;
	}

	public void resetLevel9Counter () {
		level9Counter = 0;
	}
}
