/*
 * Sets a random orientation once at start, each Euler angle drawn between min and max; the
 * defaults turn it only around Y.
 */
using UnityEngine;

public class CFX_Demo_RandomDir : MonoBehaviour
{
	public Vector3 min = new Vector3(0.0f, 0.0f, 0.0f);
	public Vector3 max = new Vector3(0.0f, 360.0f, 0.0f);

	void Start()
	{
		transform.eulerAngles = new Vector3(Random.Range(min.x, max.x), Random.Range(min.y, max.y), Random.Range(min.z, max.z));
	}
}
