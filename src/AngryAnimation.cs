/*
 * Ends a level when the enemy walks into this trigger. On level 3 it only schedules the win. On
 * level 5 it also requires the bottles to be mixed, then fires the shout event and switches to the
 * enemy's secondary camera, zoomed to a 30 degree field of view.
 */
using UnityEngine;

public class AngryAnimation : MonoBehaviour {

    public static event BasicCallBack shoutAnimation;

    public GameObject camToOff;
    private BottleMixing bottleMixing;
    private HUD mHud;
	// Use this for initialization
	void Start () {
        mHud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();
	}
	
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.ENEMY)
        {
            if(Constant.CurrLevel == 5 && GameObject.FindObjectOfType<BottleMixing>().getMixedBool())
            {
                shoutAnimation();
                other.GetComponent<NeighbourController>().secondaryCamera.SetActive(true);
                camToOff.SetActive(false);
                other.GetComponent<WayPointMovement>().SecondaryCamera.GetComponentInChildren<Camera>().fieldOfView = 30;
                // The win screen appears five seconds later through LevelComplete, and only if a
                // HUD was found in Start.
                Invoke("LevelComplete", 5f);
                
            }

             if(Constant.CurrLevel == 3)
            {
                Invoke("LevelComplete", 5f);
            }
        }
    }

    void LevelComplete()
    {
        if (mHud != null)
        {
            mHud.ShowLevelWin();
        }
    }
}
