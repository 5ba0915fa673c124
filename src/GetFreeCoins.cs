/*
 * Gameplay popup for players short of coins: buying starts an in-app purchase, and a rewarded
 * video, if one is loaded, credits 20 coins and marks free coins as received.
 */
using UnityEngine;
using Tapdaq;

public class GetFreeCoins : MonoBehaviour {

	public GameObject VideoNotAvailablePopUp;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnBuyButtonPressed()
	{
		Constant.LogDesignEvent("Gameplay:Multiplayer:NotEnoughCoins:Buy");
		
		// The argument is 50 minus the balance, so a balance of 35 passes 15.
		SingeltonBase<InAppHandler>.Instance.RelevantInAppCall((50 - PreferenceManager.currentBalance));
	}

	public void OnShowVideoPressed()
	{
		Constant.LogDesignEvent("Gameplay:Multiplayer:NotEnoughCoins:FreeCoins");
		
		if (!SingeltonBase<TapdaqManager>.Instance.IsRewardedAdLoaded)
		{
			Constant.LogDesignEvent("Gameplay:Multiplayer:NotEnoughCoins:VideoNotAvailable");

			VideoNotAvailablePopUp.SetActive(true);
		}
		
		else
		{
			watchRewardedVideo();
		}
		
	}

	public void watchRewardedVideo()
	{
		FindObjectOfType<TapdaqHandler>().ShowRewardedVideo(RewardUser);
		
	}
	public void RewardUser(TDVideoReward videoReward)
	{
		Constant.LogDesignEvent("Gameplay:Multiplayer:NotEnoughCoins:FreeCoinsReceived");

		// The new balance is built from the currentBalance field, and the 20 coins added here
		// match the amount logged below.
		PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance + 20);
		PreferenceManager.setFreeCoinsReceived(1);
		Constant.LogResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "Coins", 20, "RewardedVid", "RewardedVid");
		
	}
}
