using System;
using UnityEngine;
using UnityEngine.UI;
using Tapdaq;

public class TapdaqManager : SingeltonBase<TapdaqManager> {

	AdAvailableDelegate onAdAvailable;

	public bool IsRewardedAdLoaded { get { return IsRewardedAdReady (); } }

	// Ads are requested as soon as the manager starts, so the menu can offer a video.
	void Start () {
		InitTapdaq (onAdAvailable, null);
	}

	public bool IsRewardedAdReady () {
		return AdService.IsReady (Placement (AdTypes.Rewarded, AdSizes.Small));
	}

	public void InitTapdaq (AdAvailableDelegate onAdAvailable, BasicCallBack onInitialized) {
		this.onAdAvailable = onAdAvailable;
		AdService.Init (() => {
			Debug.Log ("Tapdaq initialised");
			if (onInitialized != null)
				onInitialized ();
			LoadAd (AdTypes.Interstitial);
			LoadAd (AdTypes.Rewarded);
		});
	}

	public void LoadAd (AdTypes adType) {
		LoadCrossPromotion (adType, AdSizes.Small);
	}

	public void LoadCrossPromotion (AdTypes adType, AdSizes size) {
		AdService.Load (Placement (adType, size), () => {
			if (onAdAvailable != null)
				onAdAvailable (adType, size);
		});
	}

	// Draws the loaded cross promotion into target (no image when none is loaded).
	public void ShowCrosspromotionAd (Image target, AdTypes adType, AdSizes size) {
		target.sprite = AdService.NativeImage (Placement (adType, size));
	}

	public void CrosspromotionAction (string action, AdTypes adType) {
		AdService.Click (adType + ":" + action);
	}

	public void ShowInterstitial () {
		AdService.Show (Placement (AdTypes.Interstitial, AdSizes.Small));
	}

	public void ShowVideo () {
		AdService.Show (Placement (AdTypes.Video, AdSizes.Small));
	}

	public void ShowRewardedVideo (Action<TDVideoReward> onReward) {
		AdService.ShowRewarded (Placement (AdTypes.Rewarded, AdSizes.Small), onReward);
	}

	// Cross promotions are placed by kind and size, the other ads by kind.
	static string Placement (AdTypes adType, AdSizes size) {
		return adType == AdTypes.CPOverAll || adType == AdTypes.CPCategory ? adType + ":" + size : adType.ToString ();
	}
}
