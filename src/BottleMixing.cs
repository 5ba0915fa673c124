using UnityEngine;

// The bottle the player pours into (GhostPaperPlacement's mixing placements): mixed once that placement is done.
public class BottleMixing : MonoBehaviour {

	public bool getMixedBool () {
		return GhostPaperPlacement.isVandalize;
	}
}
