/*
 * Stops the alert component's target search at Start and again each time the Enemy's
 * WayPointMovement reports a waypoint reached, unsubscribing when disabled.
 */
using UnityEngine;

public class DisableDetection : MonoBehaviour {

    bool isAlert;
    public WayPointMovement CineCam;
    // Use this for initialization
    void Start () {
      
        // Objects tagged alert and Enemy must exist when Start runs, or these lookups fail.
        GameObject.FindGameObjectWithTag("alert").GetComponent<AlertComponent>().StopLookingForTarget();
        BindEvent();
    }

    void BindEvent()
    {
        CineCam = GameObject.FindGameObjectWithTag("Enemy").GetComponent<WayPointMovement>();
        CineCam.OnWayPointReached += new BasicCallBack(DisableNeighborDetection);
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
        // A new delegate still removes the earlier one, because delegates to the same method on
        // the same instance compare equal.
        CineCam.OnWayPointReached -= new BasicCallBack(DisableNeighborDetection);
    }

    void DisableNeighborDetection()
    {
        GameObject.FindGameObjectWithTag("alert").GetComponent<AlertComponent>().StopLookingForTarget();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
