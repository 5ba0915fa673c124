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
		// Redirects whichever NeighbourController is found first; expects one in the scene.
		NeighbourController patern = FindObjectOfType<NeighbourController> ();
		
		WayPointMovement mindData_patern = patern.GetComponent<WayPointMovement>();
		// Every slot becomes the same sauna waypoint, so the patrol has only that one destination.
		for (int i = 0; i < mindData_patern.wayPointsData.Length; i++)
		{
			mindData_patern.wayPointsData[i] = SaunaWaypoint;
			mindData_patern.wayPointsData[i].GetComponent<BoxCollider>().enabled = true;
		}
		patern.GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.Walk);
	}
}
