/*
 * Trigger that stops an entering enemy's NavMeshAgent by zeroing its speed and raises the static
 * fearAnimationCake event for subscribers.
 */
using UnityEngine;
using UnityEngine.AI;

public class VandalizeFloorReaction : MonoBehaviour
{
	private HUD mHud;
	 public AudioClip vandalizeReact;
     private CrazyMinnow.SALSA.Salsa3D salsaRefer;
    // Start is called before the first frame update
    void Start () {
	     mHud = GameObject.FindGameObjectWithTag (Constant.TAG.HUD).GetComponent<HUD> ();
    }
   public static event BasicCallBack fearAnimationCake;
   
   void OnTriggerEnter (Collider other) {
	   if (other.gameObject.tag == Constant.TAG.ENEMY) {
		   other.gameObject.GetComponent<NavMeshAgent>().speed = 0;
		  fearAnimationCake();
	   }
   }
    /// <summary>
    /// Shows the level-win screen through the HUD found in Start.
    /// </summary>
    void LevelComplete()
    {
	    mHud.ShowLevelWin ();
    }
}
