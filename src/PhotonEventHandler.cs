using System;
using UnityEngine;

public class PhotonEventHandler : MonoBehaviour {

	public static event Action<bool> startGame;
	public static event BasicCallBack OpponentLeft;
	public static event BasicCallBack ConnectionDisconnected;
}
