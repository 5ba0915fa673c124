using System;
using UnityEngine;
using UnityEngine.UI;
using Tapdaq;

public class TapdaqManager : SingeltonBase<TapdaqManager> {

	public bool IsRewardedAdLoaded { get { return IsRewardedAdReady (); } }

	public bool IsRewardedAdReady () {
		return false;
	}

	public void InitTapdaq (AdAvailableDelegate onAdAvailable, BasicCallBack onInitialized) {
	}

	public void LoadAd (AdTypes adType) {
	}

	public void LoadCrossPromotion (AdTypes adType, AdSizes size) {
	}

	public void ShowCrosspromotionAd (Image target, AdTypes adType, AdSizes size) {
	}

	public void CrosspromotionAction (string action, AdTypes adType) {
	}

	public void ShowInterstitial () {
	}

	public void ShowVideo () {
	}

	public void ShowRewardedVideo (Action<TDVideoReward> onReward) {
	}
}
