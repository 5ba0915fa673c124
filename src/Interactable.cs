using UnityEngine;
using System.Collections;

public class Interactable : MonoBehaviour {

	public int ObjectID;

	protected GameManager gameManager;
	protected SoundManager soundObject;
	protected HUD mHud;

	public GameObject player;
	public GameObject playerCam;
	public GameObject mObject;
	public GameObject interactionBtn;
	public GameObject collectCanvas;
	public GameObject collectBtn;
	public GameObject targetBtn;
	public GameObject imageObj;
	public GameObject CanvasToDisable;
	public Collider objCol;

	public bool ShouldChangeAllHints;
	public bool ShouldUpdateHintHere;
	public string HintText;

	public virtual void OnTriggerEnter (Collider other) {
	}

	public virtual void OnTriggerExit (Collider other) {
	}

	public virtual void onCollection () {
	}

	protected IEnumerator CollectObject (GameObject collectObj) {
		yield break;
	}
}
