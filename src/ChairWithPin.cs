using UnityEngine;

public class ChairWithPin : MonoBehaviour {

	public bool getVandalizeBool () {
		return false;
	}

	public void EnableTrapReaction () {
	}
}
