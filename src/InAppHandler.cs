using UnityEngine;

public class InAppHandler : MonoBehaviour {

	public void onIAP (int productIndex) {
	}

	public void RelevantInAppCall (int coinsNeeded) {
	}
}
