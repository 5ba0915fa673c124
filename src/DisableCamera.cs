using UnityEngine;

public class DisableCamera : MonoBehaviour {

	public GameObject CameraReference;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		// Only the enemy turns the camera off; nothing here turns it back on.
		if (other.gameObject.tag == Constant.TAG.ENEMY) {
			CameraReference .SetActive(false);

		}
	}
}
