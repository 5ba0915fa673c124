using System;
using UnityEngine;
using Tapdaq;

public class TapdaqHandler : MonoBehaviour {

	public void ShowRewardedVideo (Action<TDVideoReward> onReward) {
	}

	public void ShowCrossPromotion (int level) {
	}

	public void ShowPHCrossPromotion (int level) {
	}

	public void showAd () {
	}

	public void CloseMenuAd () {
	}
}
