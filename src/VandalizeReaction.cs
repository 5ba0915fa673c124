/*
 * Trigger that ends the level with a cinematic once an enemy enters while the scene's ChairWithPin
 * reports its vandalize flag. It starts the enemy's end cinematic, repositions its secondary
 * camera and raises fearAnimation except on level 8. It then plays the scream reaction and shows
 * the level-win screen five seconds later through the HUD cached in Start.
 */
using UnityEngine;
using CrazyMinnow.SALSA;


public class VandalizeReaction : MonoBehaviour
{
    private HUD mHud;
    public AudioSource vandalizeReact;
    public AudioClip VandalizeReactionDialogue;
    private CrazyMinnow.SALSA.Salsa3D salsaReference;
    public static event BasicCallBack fearAnimation;
    // Start is called before the first frame update
    void Start () {
	    mHud = GameObject.FindGameObjectWithTag (Constant.TAG.HUD).GetComponent<HUD> ();
	    salsaReference = GameObject.FindGameObjectWithTag (Constant.TAG.ENEMY).GetComponent<CrazyMinnow.SALSA.Salsa3D> ();
    }
 
    void OnTriggerEnter (Collider other) {
	    if (other.gameObject.tag == Constant.TAG.ENEMY && FindObjectOfType<ChairWithPin>().getVandalizeBool()) {
		    
		    other.GetComponent<WayPointMovement>().ActionForLevelEndCinematics();
		    // Puts the secondary camera slightly below and behind, turned 180 degrees, and gives
		    // its child camera a 30-degree view and a 40-unit far plane.
		    other.GetComponent<WayPointMovement>().SecondaryCamera.transform.localEulerAngles = new Vector3(8.84f,180f,0f);
		    other.GetComponent<WayPointMovement>().SecondaryCamera.transform.localPosition = new Vector3(0f,-0.39f,-0.58f);
		    other.GetComponent<WayPointMovement>().SecondaryCamera.transform.GetChild(0).GetComponent<Camera>().farClipPlane = 40f;
		    other.GetComponent<WayPointMovement>().SecondaryCamera.transform.GetChild(0).GetComponent<Camera>().fieldOfView = 30f;
		    if (Constant.CurrLevel != 8)
		    {
			    fearAnimation();
		    }
		    GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.ScreamReaction);
		    Invoke ("LevelComplete", 5f);
	    }
    }
    void LevelComplete()
    {
	    mHud.ShowLevelWin ();
    }
}
