using UnityEngine;

public class WayPointMovement : MonoBehaviour {

	public event BasicCallBack OnWayPointReached;

	public WayPoint[] wayPointsData;
	public GameObject SecondaryCamera;
	public GameObject Obj;
	public bool moveRandomInWayPoints;
	public bool isGhost;

	public void Init (WayPoint[] wayPoints, int arg2, bool arg3) {
	}

	public void ActionForLevelEndCinematics () {
	}
}
