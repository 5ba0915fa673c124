/*
 * Interactable that, when collected with PreferenceManager.paintSpray set, moves the vandalize
 * object to the player camera and shows it. It then optionally replaces or advances hints, and in
 * episode 1 level 7 it redirects the neighbour's waypoints. Base-class members such as playerCam,
 * HintText and mHud are used directly.
 */
using UnityEngine;
using UnityEngine.Serialization;


public class VandalizeFloor :Interactable
{
    public GameObject vandelize, missTReaction;
    public bool ShouldUpdateHint;
    public WayPoint DestinationWaypoint;
    public override  void onCollection ()
    {
	    if (PreferenceManager.paintSpray) {
		    vandelize.transform.position = playerCam.transform.position;
		    vandelize.SetActive(true);
		    // The miss reaction appears for other episode 1 levels, for example level 3, but not
		    // for level 7.
		    if (Constant.CurrEP == 1 && Constant.CurrLevel !=7)
		    {
			    missTReaction.SetActive(true);
			   
		    }
	    }

	    if (ShouldChangeAllHints)
	    {
		    GameObject.FindGameObjectWithTag("Hint").GetComponent<HintManager>().ChangeAllHints(HintText);

	    }
	    if (ShouldUpdateHint)
	    {
		    Constant.HintCount++;
		    GameObject.FindGameObjectWithTag("Hint").GetComponent<HintManager>().CurrHint();
		    interactionBtn.SetActive(false);
		    collectCanvas.SetActive(false);
	    }

	    if (Constant.CurrEP ==1 && Constant.CurrLevel ==7)
	    {
		    NeighbourController neighbor = GameObject.FindObjectOfType<NeighbourController>();
		    WayPointMovement wayPointMovement = neighbor.GetComponent<WayPointMovement>();
		    for (int i=0; i< wayPointMovement.wayPointsData.Length;i++)
		    {
			    // Every slot gets the same DestinationWaypoint, so the neighbour's whole route
			    // points at one waypoint.
			    wayPointMovement.wayPointsData[i] = DestinationWaypoint;
			    wayPointMovement.wayPointsData[i].GetComponent<BoxCollider>().enabled = true;
			    if (wayPointMovement.wayPointsData[i].GetComponent<AngryAnimation>() != null)
			    {
				    wayPointMovement.wayPointsData[i].GetComponent<AngryAnimation>().enabled = true;
			    }
		    }
	    }

    }
    void LevelComplete()
    {
	    mHud.ShowLevelWin ();
    }
}
