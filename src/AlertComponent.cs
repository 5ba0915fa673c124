using UnityEngine;

public class AlertComponent : MonoBehaviour {

	public static bool hidePlayer;
	public bool foundPlayer;

	public void StartLookingForTarget () {
	}

	public void StopLookingForTarget () {
	}
}
