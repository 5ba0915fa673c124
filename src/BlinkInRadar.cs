using UnityEngine;

// Enabled by Trap when someone steps in: the trap's radar mark blinks until this is disabled.
public class BlinkInRadar : MonoBehaviour {

	public float blinkInterval = 0.25f;
	private MapMarker marker;
	private float timer;

	void OnEnable () {
		marker = GetComponent<MapMarker> ();
		timer = 0f;
	}

	void Update () {
		timer += Time.deltaTime;
		if (timer >= blinkInterval) {
			timer = 0f;
			marker.enabled = !marker.enabled;
		}
	}

	void OnDisable () {
		marker.enabled = true;
	}
}
