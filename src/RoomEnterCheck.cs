/*
 * Marks the thief's arrival in the gift room. The tutorial step moves to collecting, analytics are
 * logged for tutorial rounds, and the hint text changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomEnterCheck : MonoBehaviour {

	public Text AssistantText;

	void Start () {
		
	}

	void Update () {
	}

	public void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM && CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Theif) {
			// All of this runs only when a hint text is assigned. Turning off the box collider
			// makes it fire once.
			if (AssistantText != null) {
				AssistantText.text = "Collect the GiftBox.";
				if (PreferenceManager.getIsTutorialLevelsWithBot() == 0) {
					Constant.LogDesignEvent ("Multiplayer:Tutorial1:ReachedGiftRoom");
				} else if (PreferenceManager.getIsTutorialLevelsWithBot() == 1) {
					Constant.LogDesignEvent ("Multiplayer:Tutorial2:ReachedGiftRoom");
				}
				CentralVariables.Tutorial_Step = CentralVariables.MP_TS.CollectGiftBox;
				gameObject.GetComponent<BoxCollider> ().enabled = false;
			}
		}
	}

}
