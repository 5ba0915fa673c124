using UnityEngine;

public class AlertComponent : MonoBehaviour {

	public static bool hidePlayer;
	public bool foundPlayer;
	public float range = 10f;
	public float viewAngle = 120f;

	bool looking = true;
	Transform player;

	// A level starts with the player out in the open, however the last one ended.
	void Start () {
		hidePlayer = false;
		player = GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).transform;
	}

	public void StartLookingForTarget () {
		looking = true;
	}

	public void StopLookingForTarget () {
		looking = false;
		foundPlayer = false;
	}

	// Finds the player within range, in front and in line of sight (the ray stops at the first collider), unless hidden.
	void Update () {
		if (!looking || foundPlayer || hidePlayer)
			return;
		Vector3 toPlayer = player.position - transform.position;
		RaycastHit hit;
		foundPlayer = toPlayer.magnitude < range
			&& Vector3.Dot(transform.forward, toPlayer.normalized) > Mathf.Cos(viewAngle * 0.5f * Mathf.Deg2Rad)
			&& Physics.Raycast(transform.position, toPlayer, out hit)
			&& hit.collider.gameObject.tag == Constant.TAG.PLAYER;
	}
}
