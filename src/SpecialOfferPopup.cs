/*
 * Logs a design event when the special offer popup shows and when the player declines or buys,
 * then routes each choice onward.
 */
using UnityEngine;

public class SpecialOfferPopup : MonoBehaviour {

	public MainMenu mMainMenu;
	// Use this for initialization

	void OnEnable(){

		Constant.LogDesignEvent ("Menu:Multiplayer:" + Constant.Prefix + ":SpecialOffer:Show");
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void NoThanksPressed(){
		
		Constant.LogDesignEvent("Menu:Multiplayer:" + Constant.Prefix+ ":SpecialOffer:Cancel");
		mMainMenu.EarnCoinsByPlayingLevelsPrompt.SetActive (true);

	}

	public void BuyNowPressed(){
		
		Constant.LogDesignEvent("Menu:Multiplayer:" + Constant.Prefix+ ":SpecialOffer:Buy");
		// Marks the purchase as coming from the menu before passing id 12 to the InAppHandler
		// singleton.
		Constant.InAppCallFromMenu = true;
		SingeltonBase<InAppHandler>.Instance.onIAP(12);


	}
}
