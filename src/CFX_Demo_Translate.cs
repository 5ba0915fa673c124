/*
 * Gives the object a random local rotation at start, then moves it every frame along axis in its
 * own space.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
	public float speed = 30.0f;
	public bool gravity = false;
	
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	
	private Vector3 dir;
	
	void Start()
	{
		// Each angle is 0–360 degrees before rotation masks it; with the default forward mask only
		// the Z angle stays random.
		dir = new Vector3(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f));
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}

	void Update()
	{
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
