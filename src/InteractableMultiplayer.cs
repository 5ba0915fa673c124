/*
 * Lets the thief pick up a gift box. Entering the trigger with the player camera shows an
 * interaction button, and pressing it runs a sequence that lifts the box, pulls it toward the
 * camera, tells the game manager and other clients it was stolen, and then hides every collectable
 * for the current level. A static flag, reset when the objective popup is enabled, allows only one
 * collection per round.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InteractableMultiplayer : MonoBehaviour {

	public int ObjectID;

	protected GameManagerMultiplayer gameManagerMultiplayer;
	public GameObject interactionBtn;
	public bool showLevelComplete;
	public GameObject playerCam;
	public GameObject mObject;
	protected SoundManager soundObject;
	public Collider objCol;

	protected HUD mHud;

	public Text AssistantText;
	void Start () {
		mHud = GameObject.FindGameObjectWithTag (Constant.TAG.HUD).GetComponent<HUD> ();
		gameManagerMultiplayer = FindObjectOfType<GameManagerMultiplayer> ();
		soundObject = FindObjectOfType<SoundManager> ();
	}

	void Update () {
	
	}

	public void onCollection(){
		interactionBtn.SetActive (false);
		// The shared flag is set before the coroutine starts, so two boxes or two presses cannot
		// both run the sequence.
		if (!Constant.IsGiftBoxAlreadyCollected) {
			Constant.IsGiftBoxAlreadyCollected = true;
			StartCoroutine (CollectObject (mObject));
		}
	}

	public void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM && CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Theif) {
			playerCam = other.gameObject;
			interactionBtn.SetActive (true);
			if (AssistantText != null) {
				AssistantText.text = "Collect the GiftBox.";
			}
		}
	}

	public void OnTriggerExit(Collider other){
		// Leaving hides the button in any mode, though only thief mode shows it.
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM ) {
			interactionBtn.SetActive (false);
		}
	}

	protected IEnumerator CollectObject(GameObject collectObj){
		// The tutorial value from preferences selects which analytics event is logged. Values 0
		// and 1 are tutorial rounds and also move the tutorial step to escaping.
		if (CentralVariables.GAME_TYPE == CentralVariables.gType.multi) {
			if (PreferenceManager.getIsTutorialLevelsWithBot () == 0) {
				Constant.LogDesignEvent ("Multiplayer:Tutorial1:StealGiftBox");
				CentralVariables.Tutorial_Step = CentralVariables.MP_TS.Escape;
			} else if (PreferenceManager.getIsTutorialLevelsWithBot () == 1) {
				Constant.LogDesignEvent ("Multiplayer:Tutorial2:StealGiftBox:" + (ObjectID));
				CentralVariables.Tutorial_Step = CentralVariables.MP_TS.Escape;
			} else if (ObjectID == 1) {
				Constant.LogDesignEvent ("Multiplayer:1_GiftboxCollected:" + (Constant.GiftBoxLocationIndex [0]));
			} else if (ObjectID == 2) {
				Constant.LogDesignEvent ("Multiplayer:2_GiftboxCollected:" + (Constant.GiftBoxLocationIndex [0]));
			} else if (ObjectID == 3) {
				Constant.LogDesignEvent ("Multiplayer:3_GiftboxCollected:" + (Constant.GiftBoxLocationIndex [0]));
			}
		}
		if (objCol != null) {
			objCol.enabled = false;
		}
		gameManagerMultiplayer.ObjectStolen ();
		float distance = Vector3.Distance (playerCam.transform.position, collectObj.transform.position);
		// The target is the midpoint between the box and the camera, measured before the lift. For
		// example, a box at (0,0,0) and a camera at (4,0,0) give distance 4 and target (2,0,0).
		Vector3 targetPoint = collectObj.transform.position + (playerCam.transform.position - collectObj.transform.position).normalized * (distance * 0.5f);
		// The box rises half a unit over 0.5 seconds, and after that wait it moves to the target
		// over 0.5 seconds.
		iTween.MoveTo (collectObj, iTween.Hash ("y", (collectObj.transform.position.y +0.5f),
			"time", 0.5f));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (collectObj, iTween.Hash ("position", targetPoint,
			"time", 0.5f));
		
		CommonMethods.Call_RPC(GetComponent<PhotonView> ().photonView,"ObjectCollected",PhotonTargets.Others,null);
		yield return new WaitForSeconds (1);
		if (AssistantText != null) {
			AssistantText.text = "Now Escape from House.";
		}
		FindObjectOfType<MultiplayerUIController> ().Caution.SetActive (true);
		if (PreferenceManager.getIsTutorialLevelsWithBot () == 0) {
			FindObjectOfType<LevelDataMultiplayer> ().mCollectableForTutorialLevel1.SetActive (false);
			Constant.LogDesignEvent ("Multiplayer:Tutorial1:EscapeCaution");
		} else if (PreferenceManager.getIsTutorialLevelsWithBot () == 1) {
			Constant.LogDesignEvent ("Multiplayer:Tutorial2:EscapeCaution");
			// Every collectable in the active level layout is hidden, not only this one, so all
			// boxes of the layout disappear once one is taken.
			for(int c = 0;c< FindObjectOfType<LevelDataMultiplayer> ().mCollectablesForTutorialLevel2.Length;c++)
				FindObjectOfType<LevelDataMultiplayer> ().mCollectablesForTutorialLevel2[c].SetActive (false);
		} else {
			for (int c = 0; c < FindObjectOfType<LevelDataMultiplayer> ().mCollectable.Length; c++)
				FindObjectOfType<LevelDataMultiplayer> ().mCollectable [c].SetActive (false);
		}
		collectObj.SetActive(false);
		soundObject.PlaySound (SoundManager.SoundEfect.CARD_COLLECTION);
		if (showLevelComplete) {
			mHud.ShowLevelWin ();
		}

	}

	[PunRPC]
	public void ObjectCollected(){
		gameObject.SetActive (false);
		gameManagerMultiplayer.ObjectStolen ();

	}
}
