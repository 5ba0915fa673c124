/*
 * Logs a design analytics event each time the replay-level offer popup becomes active.
 */
using UnityEngine;

public class EarnCoinsByPlayingLevels : MonoBehaviour {

	void OnEnable () {
        Constant.LogDesignEvent("Menu:Multiplayer:" + Constant.Prefix + ":SpecialOffer:ReplayLevelPopup");
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
