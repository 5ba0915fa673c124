/*
 * Fails the level through the HUD, passing 1, when this object collides with an enemy-tagged
 * object.
 */
using UnityEngine;

public class Intruder : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == Constant.TAG.ENEMY ) {
			FindObjectOfType<HUD>().LevelFailed(1);
		}

	}
}
