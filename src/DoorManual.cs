using UnityEngine;

public class DoorManual : MonoBehaviour {

	public bool isClosedDoor;

	public void InterActDoorRemoteCall () {
	}
}
