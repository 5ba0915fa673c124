using UnityEngine;

public class BottleMixing : MonoBehaviour {

	public bool getMixedBool () {
		return false;
	}
}
