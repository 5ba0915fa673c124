using UnityEngine;

// The chair the pin goes on: the trap-reaction trigger arms it if the player has the pin; the neighbour reaching it then reacts.
public class ChairWithPin : MonoBehaviour {

	bool isVandalize;

	public bool getVandalizeBool () {
		return isVandalize;
	}

	public void EnableTrapReaction () {
		isVandalize = PreferenceManager.pinPlacement;
	}
}
