/*
 * Forwards accept and decline presses on the rematch invite to the multiplayer game manager.
 */
using UnityEngine;

public class RematchConfirmationPopup : MonoBehaviour {

	void Start () {
	
	}

	public void RematchAccept()
	{

		FindObjectOfType<GameManagerMultiplayer>().InvitePopupOkPressed();

	}

	public void RematchDecline()
	{

		FindObjectOfType<GameManagerMultiplayer>().InvitePopupCancelPressed();
	}
}
