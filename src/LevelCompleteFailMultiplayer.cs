/*
 * Runs the end-of-round screen. A filler bar shrinks over disableTimer seconds, and then a
 * disabled overlay covers the rematch button. Pressing rematch first checks the coin balance, then
 * checks connectivity up to twice before asking the multiplayer game manager to replay, or shows
 * an error panel. Tutorial rounds never offer a rematch.
 */
using UnityEngine;
using System.Collections;

public class LevelCompleteFailMultiplayer : MonoBehaviour {
	public GameObject disabledFormRematchBtn;
	public GameObject Filler;
	public GameObject SendingInviteText;
	public GameObject RematchBtn;
	public GameObject NotEnoughCoinsPopup;
	public float disableTimer;
	public GameObject Cinematic;
	public bool isInternetAvailable = false;
	public GameObject ErrorPanel;
	string _errorMessage;
	public UnityEngine.UI.Text errorText;

	void Start () {
		
	}

	void OnEnable () {
		Cinematic.SetActive (false);
		disabledFormRematchBtn.SetActive (false);
		// The filler is reset to full width 3.1 each time, so the shrink always starts from the
		// same size.
		Filler.transform.localScale = new Vector3 (3.1f, 1f, 1f);
		// Values 0 to 2 count as tutorial rounds. At 2 the counter moves to 3, so the next end
		// screen offers a rematch.
		if (PreferenceManager.getIsTutorialLevelsWithBot() <= 2) {
			RematchBtn.SetActive (false);
			disabledFormRematchBtn.SetActive (true);
			if (PreferenceManager.getIsTutorialLevelsWithBot () == 2) {
				PreferenceManager.setIsTutorialLevelsWithBot (PreferenceManager.getIsTutorialLevelsWithBot () + 1);
			}
		} else {
			RematchBtn.SetActive (true);
		}
		FindObjectOfType<MultiplayerUIController> ().Caution.SetActive (false);
		// The bar scales linearly from x 3.1 to 0 over disableTimer, matched by the Invoke below
		// so the overlay appears when the bar empties.
		iTween.ScaleTo (Filler, iTween.Hash("scale",new Vector3(0f,1f,1f),"time",disableTimer,"islocal",true,"easetype",iTween.EaseType.linear));
		Invoke ("DisableRematchBtn",disableTimer);
	}

	void DisableRematchBtn(){
		disabledFormRematchBtn.SetActive (true);
	}

	public string errorMessage {
		get {
			return _errorMessage;
		}
		set {
			_errorMessage = value;
			// Setting the property also updates the visible error text.
			errorText.text = value;
		}
	}

	/// <summary>
	/// A failed check is retried once: the replay starts when either check succeeds, else the error
	/// is shown.
	/// </summary>
	public void InternetConnectionDoubleCheck() {
		StartCoroutine (checkInternetConnection ((isConnected) => {
			isInternetAvailable = isConnected;
			if (!isInternetAvailable) {
				StartCoroutine (checkInternetConnection ((isConnectedd) => {
					isInternetAvailable = isConnectedd;
					if (isInternetAvailable) {
						FindObjectOfType<GameManagerMultiplayer>().ReplayClicked();
						return;
					}
					errorMessage = "Internet Not Available";
					ErrorPanel.SetActive (true);
				}));
			} else {
				FindObjectOfType<GameManagerMultiplayer>().ReplayClicked();
			}
		}));
	}

	public IEnumerator checkInternetConnection(System.Action<bool> action) {
		WWW www = new WWW("http://google.com");
		yield return www;
		// Any request error counts as no connection.
		if (www.error != null) {
			Debug.Log ("error:" + www.error);
			action (false);
		} else {
			action (true);
		}
	}

	public void OnRematchPressed(){
		if (!CentralVariables.isLocalMultiplayer) {
			Constant.LogDesignEvent ("Multiplayer:Rematch:Tap");
		} else {
			Constant.LogDesignEvent ("Multiplayer:Bot:Rematch:Tap");				
		}
		// A balance under 50 opens the not-enough-coins popup, and the balance is not changed
		// here.
		if (PreferenceManager.currentBalance < 50) {
			Constant.LogDesignEvent ("Multiplayer:Rematch:NotEnoughCoins");
			NotEnoughCoinsPopup.SetActive (true);

		} else {
			if (!CentralVariables.isLocalMultiplayer) {
				Constant.LogDesignEvent ("Multiplayer:Rematch:SendingInvite");
			}
			// The pending overlay Invoke is cancelled so it cannot cover the button while the
			// replay request is in progress.
			CancelInvoke ("DisableRematchBtn");
			InternetConnectionDoubleCheck ();
			Filler.transform.localScale = new Vector3(3.1f,1f,1f);
			RematchBtn.SetActive (false);
			disabledFormRematchBtn.SetActive (false);
			if (!CentralVariables.isLocalMultiplayer) {
				SendingInviteText.SetActive (true);
			}
		}
	}

	void OnDisable(){
		Filler.transform.localScale = new Vector3(3.1f,1f,1f);
		SendingInviteText.SetActive (false);
		disabledFormRematchBtn.SetActive (false);
		RematchBtn.SetActive (true);
	}
}
