/*
 * In Awake, before other scripts run Start, turns on the object groups that match the chosen game
 * type: single-player objects with their HUD, or multiplayer objects with that HUD hidden. The
 * environment is turned on in every case.
 */
using UnityEngine;

public class GameModeController : MonoBehaviour {
	public GameObject SinglePlayerObjects;
	public GameObject MultiplayerObject;
	public GameObject SinglePlayerHUD;
	public GameObject Env;

	void Awake(){
		if (CentralVariables.GAME_TYPE == CentralVariables.gType.single) {
			SinglePlayerObjects.SetActive (true);
			SinglePlayerHUD.SetActive (true);
		} else if (CentralVariables.GAME_TYPE == CentralVariables.gType.multi) {
			MultiplayerObject.SetActive (true);
			SinglePlayerHUD.SetActive (false);
		}
		Env.SetActive (true);
	}

	void Update () {
	
	}
}
