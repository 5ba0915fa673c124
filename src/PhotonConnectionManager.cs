using UnityEngine;
using UnityEngine.UI;

public class PhotonConnectionManager : MonoBehaviour {

	public static PhotonConnectionManager instance;
	public string gameVersion = "1.0";

	void Awake () {
		instance = this;
	}

	void Start () {
		Connect ();
	}

	// Connects, then joins an open room or makes a two-player one (PUN callbacks below).
	public void Connect () {
		if (!PhotonNetwork.connected) {
			PhotonNetwork.ConnectUsingSettings (gameVersion);
		} else if (!PhotonNetwork.inRoom) {
			PhotonNetwork.JoinRandomRoom ();
		}
	}

	void OnJoinedLobby () {
		PhotonNetwork.JoinRandomRoom ();
	}

	void OnPhotonRandomJoinFailed (object[] codeAndMsg) {
		PhotonNetwork.CreateRoom (null, new RoomOptions { MaxPlayers = 2 }, null);
	}

	// A failed or lost connection before a match stops the search and shows the retry panel
	// (RetryBtnPressed connects again).
	void OnConnectionFail (DisconnectCause cause) {
		if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.None) {
			ConnectingPopupTextHandling popup = FindObjectOfType<ConnectingPopupTextHandling> ();
			popup.StopCoroutine ("TimerForConnectingPopUp");
			popup.title.GetComponent<Image> ().sprite = popup.RetryPaneltitle;
			popup.RetryPanel.SetActive (true);
		}
	}

	void OnFailedToConnectToPhoton (DisconnectCause cause) {
		OnConnectionFail (cause);
	}

	// Nobody else can join; the local player stays in the room as its master (bot match).
	public void CloseRoom () {
		if (PhotonNetwork.room != null) {
			PhotonNetwork.room.IsOpen = false;
			PhotonNetwork.room.IsVisible = false;
		}
	}

	public void DisableConnection () {
		PhotonNetwork.Disconnect ();
	}
}
