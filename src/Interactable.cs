/*
 * Makes a level object collectable by the player. The player camera entering its trigger shows its
 * button and binds onCollection. A tap adds ObjectID to GameManager's inventory, may advance the
 * hint and runs a coroutine that animates the object away. Start must run before any collection,
 * because the HUD, GameManager and SoundManager it finds by tag and type are used later.
 * OnTriggerEnter must have stored playerCam, since the flight heads toward it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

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

	// Set on the item that hands the player the pin / the paint spray when collected.
	public bool isPin, isPaintSpray;

	void Start () {
		mHud = GameObject.FindGameObjectWithTag (Constant.TAG.HUD).GetComponent<HUD> ();
		gameManager = GameObject.FindGameObjectWithTag (Constant.TAG.MANAGER).GetComponent<GameManager> ();
		soundObject = FindObjectOfType<SoundManager> ();
	}

	// The player camera entering shows the button bound to onCollection; leaving hides and unbinds it.
	public virtual void OnTriggerEnter (Collider other) {
		// Only the PlayerCam-tagged collider counts, so the player body's collider does nothing
		// here.
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM) {
			playerCam = other.gameObject;
			interactionBtn.SetActive (true);
			interactionBtn.GetComponent<Button> ().onClick.AddListener (onCollection);
		}
	}

	public virtual void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM) {
			interactionBtn.SetActive (false);
			interactionBtn.GetComponent<Button> ().onClick.RemoveListener (onCollection);
		}
	}

	public virtual void onCollection () {
		interactionBtn.SetActive (false);
		// The inventory entry is added at the tap, before the 1.5 s animation, so an object
		// depending on this ID accepts it at once.
		gameManager.AddKeyToInventory (ObjectID);
		if (ShouldUpdateHintHere) {
			// HintCount is static; raising it from 0 to 1 makes CurrHint show hints[1].
			Constant.HintCount++;
			GameObject.FindGameObjectWithTag ("Hint").GetComponent<HintManager> ().CurrHint ();
		}
		StartCoroutine (CollectObject (mObject));
	}

	// The object rises, flies halfway to the camera, then hides with the collection sound.
	protected IEnumerator CollectObject (GameObject collectObj) {
		if (objCol != null) {
			// The collider goes off first, so the zone stops firing during the flight.
			objCol.enabled = false;
		}
		if (isPin) {
			PreferenceManager.pinPlacement = true;
		}
		if (isPaintSpray) {
			PreferenceManager.paintSpray = true;
		}
		// The target is the midpoint between the starting positions. An object at (0,1,3) with the
		// camera at (0,2,0) heads to (0,1.5,1.5).
		Vector3 targetPoint = Vector3.Lerp (collectObj.transform.position, playerCam.transform.position, 0.5f);
		iTween.MoveTo (collectObj, iTween.Hash ("y", collectObj.transform.position.y + 0.5f, "time", 0.5f));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (collectObj, iTween.Hash ("position", targetPoint, "time", 0.5f));
		// The wait is 1 s while the move takes 0.5 s, so the object holds at the midpoint before
		// it is hidden.
		yield return new WaitForSeconds (1);
		collectObj.SetActive (false);
		soundObject.PlaySound (SoundManager.SoundEfect.CARD_COLLECTION);
	}
}
