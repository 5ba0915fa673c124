/*
 * When the player enters, turns off its collider, starts the chair's trap reaction and deactivates
 * itself.
 */
using UnityEngine;

public class TriggerForTrapReaction : MonoBehaviour
{

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == Constant.TAG.PLAYER)
		{
			GetComponent<Collider>().enabled = false;
			FindObjectOfType<ChairWithPin>().EnableTrapReaction();
			gameObject.SetActive(false);
		}
	}
}
