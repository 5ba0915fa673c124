using System;
using UnityEngine;

// Turns PUN callbacks into the game's events.
public class PhotonEventHandler : MonoBehaviour {

	public static event Action<bool> startGame;
	public static event BasicCallBack OpponentLeft;
	public static event BasicCallBack ConnectionDisconnected;

	void OnJoinedRoom () {
		CheckForOpponent ();
	}

	void OnPhotonPlayerConnected (PhotonPlayer player) {
		CheckForOpponent ();
	}

	// An online match starts once a second player is in the room.
	void CheckForOpponent () {
		if (PhotonNetwork.room.PlayerCount == 2 && startGame != null) {
			startGame (false);
		}
	}

	void OnPhotonPlayerDisconnected (PhotonPlayer player) {
		if (OpponentLeft != null) {
			OpponentLeft ();
		}
	}

	// Only a lost connection; leaving on purpose (Disconnect) is not reported.
	void OnConnectionFail (DisconnectCause cause) {
		if (ConnectionDisconnected != null) {
			ConnectionDisconnected ();
		}
	}
}
