/*
 * Moves the object each frame at a constant speed along a direction picked once at start, and
 * optionally also by gravity.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
	public float speed = 30.0f;
	public bool gravity = false;
	
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	
	private Vector3 dir;
	
	void Start()
	{
		// All three components lie in 0–360 before normalising, so none is negative; axis then
		// masks components, e.g. the default forward keeps only Z.
		dir = new Vector3(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f)).normalized;
		dir.Scale(axis);
		dir += baseDir;
	}

	void Update()
	{
		transform.Translate(dir * speed * Time.deltaTime);
		if (gravity) transform.Translate(Physics.gravity * Time.deltaTime);
	}
}
