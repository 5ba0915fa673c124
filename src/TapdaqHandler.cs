using System;
using UnityEngine;
using Tapdaq;

public class TapdaqHandler : MonoBehaviour {

	public void ShowRewardedVideo (Action<TDVideoReward> onReward) {
		SingeltonBase<TapdaqManager>.Instance.ShowRewardedVideo (onReward);
	}

	// The level-end cross promotion (the menu ad): "category" on even levels, else "overall".
	public void ShowCrossPromotion (int level) {
		AdService.ShowBanner (level % 2 == 0 ? "category" : "overall");
	}

	// The large one on every third level: "overall" when divisible by 6, else "category".
	public void ShowPHCrossPromotion (int level) {
		if (level % 3 == 0)
			AdService.ShowBanner (level % 6 == 0 ? "overall:Large" : "category:Large");
	}

	// Shows an interstitial and asks for the next one.
	public void showAd () {
		SingeltonBase<TapdaqManager>.Instance.ShowInterstitial ();
		SingeltonBase<TapdaqManager>.Instance.LoadAd (AdTypes.Interstitial);
	}

	public void CloseMenuAd () {
		AdService.HideBanners ();
	}
}
