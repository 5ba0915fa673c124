using UnityEngine;
using UnityEngine.UI;

// A door the player swings open and shut with its button; a closed (locked) door opens only with key keyId.
public class DoorManual : MonoBehaviour {

	public bool isClosedDoor;
	public int keyId = -1;
	public GameObject interactionBtn;
	public float openAngle = 90;
	bool isOpen;
	float closedAngle;

	void Start () {
		closedAngle = transform.localEulerAngles.y;
	}

	// A disabled door (KnockableDoor) offers no button.
	void OnTriggerEnter (Collider other) {
		if (enabled && other.gameObject.tag == Constant.TAG.PLAYER_CAM) {
			interactionBtn.SetActive (true);
			interactionBtn.GetComponent<Button> ().onClick.AddListener (InterActDoor);
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM) {
			interactionBtn.SetActive (false);
			interactionBtn.GetComponent<Button> ().onClick.RemoveListener (InterActDoor);
		}
	}

	public void InterActDoor () {
		if (isClosedDoor && !FindObjectOfType<GameManager> ().hasKey (keyId)) {
			FindObjectOfType<SoundManager> ().PlaySound (SoundManager.SoundEfect.DOOR_LOCK);
			return;
		}
		MoveDoor ();
		// In a match the other players' copies of this door follow (ControlsAdapter.interactWithDoor).
		if (CentralVariables.GAME_TYPE == CentralVariables.gType.multi) {
			FindObjectOfType<HUD> ().multiplayerControlAdapter.interactWithDoorLocal (gameObject.name);
		}
	}

	public void InterActDoorRemoteCall () {
		MoveDoor ();
	}

	void MoveDoor () {
		isOpen = !isOpen;
		FindObjectOfType<SoundManager> ().PlaySound (isOpen ? SoundManager.SoundEfect.OPEN_DOOR : SoundManager.SoundEfect.CLOSE_DOOR);
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0, closedAngle + (isOpen ? openAngle : 0), 0), "time", 1f, "islocal", true));
	}
}
