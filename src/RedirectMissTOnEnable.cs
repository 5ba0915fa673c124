/*
 * On enable, sends the neighbour to a single sauna waypoint by filling its entire waypoint list
 * with it, enabling its box collider and setting the Walk state.
 */
using UnityEngine;

public class RedirectMissTOnEnable : MonoBehaviour {

	public WayPoint SaunaWaypoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable()
	{
		NeighbourController neighbor = FindObjectOfType<NeighbourController> ();
		
		WayPointMovement wayPointMovement = neighbor.GetComponent<WayPointMovement>();
		// An empty waypoint list is left unchanged, but Walk is still set.
		for (int i = 0; i < wayPointMovement.wayPointsData.Length; i++)
		{
			wayPointMovement.wayPointsData[i] = SaunaWaypoint;
			wayPointMovement.wayPointsData[i].GetComponent<BoxCollider>().enabled = true;
		}
		neighbor.GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.Walk);
	}
}
