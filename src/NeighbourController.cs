using UnityEngine;

public class NeighbourController : MonoBehaviour {

	public GameObject secondaryCamera;
	public GameObject alert;

	public void onPinPlaced () {
	}

	public void onDieMixed () {
	}

	public void onLevelFailed () {
	}

	public void RespawnNeighbour () {
	}
}
