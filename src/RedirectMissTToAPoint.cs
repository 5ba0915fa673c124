/*
 * On enable, finds the object tagged as the enemy and fills every slot of its waypoint list with
 * one destination, so the enemy heads only there.
 */
using UnityEngine;

public class RedirectMissTToAPoint : MonoBehaviour
{

	public WayPoint DestinationWaypoint;
    NeighbourController neighbor;
    public float SpeedToReachPoint = 1.5f;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnEnable()
    {
        neighbor = GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<NeighbourController>();
   
        WayPointMovement wayPointMovementEnemy = neighbor.GetComponent<WayPointMovement>();

        if (DestinationWaypoint != null)
        {
            // Every slot gets the same waypoint, whose box collider is turned on. Nothing changes
            // when no destination is set.
            for(int i = 0; i < wayPointMovementEnemy.wayPointsData.Length; i++)
            {
                wayPointMovementEnemy.wayPointsData[i] = DestinationWaypoint;
                wayPointMovementEnemy.wayPointsData[i].GetComponent<BoxCollider>().enabled = true;
            }
        }
    }
}
