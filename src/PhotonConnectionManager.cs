using UnityEngine;

public class PhotonConnectionManager : MonoBehaviour {

	public static PhotonConnectionManager instance;

	public void CloseRoom () {
	}

	public void DisableConnection () {
	}
}
