/*
 * When a target is set, copies its position each frame in LateUpdate, after Update has moved it.
 */
using UnityEngine;

public class PositionSetter : MonoBehaviour {
	public GameObject target;
	
	void LateUpdate () {
		if (target != null) {
			gameObject.transform.position = target.transform.position;		
		}
	}
}
