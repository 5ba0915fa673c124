/*
 * Connects UI button handlers to the Tapdaq manager singleton. Init registers the availability and
 * initialization callbacks; the Request methods load small or large cross-promotion ads and the
 * Show methods draw them into the matching Image fields. The interstitial, video and
 * rewarded-video methods come in load and show pairs, and a finished rewarded video writes its
 * amount into rewardtxt. The manager is captured in Start, so every handler depends on Start
 * having run first.
 */
using Tapdaq;
using UnityEngine;
using UnityEngine.UI;

public class TapdaqDemoGUI : MonoBehaviour
{
    public Image overallImg;
    public Image categoryImg;
    public Image overallImgLarge;
    public Image categoryImgLarge;
    public Text rewardtxt;

    TapdaqManager mgr = null;

    private void Start()
    {
        // Cached once; every handler below calls through mgr.
        mgr = TapdaqManager.Instance;
    }

    #region API End Delegate events

    /// <summary>
    /// Passed to InitTapdaq as the availability callback; it only logs the type and size, and no
    /// case of the switch acts.
    /// </summary>
    public void OnAdAvailable(AdTypes type, AdSizes AdSize)
    {
        Debug.Log("Demo: Ad Is Available. [Type: " + type.ToString() + ", Size: "+AdSize);
        switch (type)
        {
            default:
                break;

            case AdTypes.CPCategory:
                break;
        }
    }

    public void onTapdaqInitialized()
    {
    }
    #endregion

    #region UI onclick Events
    public void Init()
    {
        Debug.Log("Demo: Init");
        // Both handlers are passed as method groups, so the manager calls back into this instance.
        mgr.InitTapdaq(OnAdAvailable, onTapdaqInitialized);
    }

    public void RequestoverAll()
    {
       mgr.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Small);
    }

    public void RequestoverAllLarge()
    {
        mgr.LoadCrossPromotion(AdTypes.CPOverAll,AdSizes.Large);
    }

    public void RequestCategory()
    {
        mgr.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Small);
    }

    public void RequestCategoryLarge()
    {
        mgr.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Large);
    }

    public void ShowOverAll()
    {
        // Each Show pairs its Image with the same type and size as one Request, e.g.
        // ShowOverAllLarge with RequestoverAllLarge.
        mgr.ShowCrosspromotionAd(overallImg, AdTypes.CPOverAll,AdSizes.Small);
    }

    public void ShowOverAllLarge()
    {
        mgr.ShowCrosspromotionAd(overallImgLarge, AdTypes.CPOverAll, AdSizes.Large);
    }

    public void ShowCategory()
    {
       mgr.ShowCrosspromotionAd(categoryImg, AdTypes.CPCategory, AdSizes.Small);
    }

    public void ShowCategoryLarge()
    {
        mgr.ShowCrosspromotionAd(categoryImgLarge, AdTypes.CPCategory, AdSizes.Large);
    }

    public void ClickOverAll()
    {
        mgr.CrosspromotionAction("GetItNow", AdTypes.CPOverAll);
    }

    public void ClickCategory()
    {
        mgr.CrosspromotionAction("GetItNow", AdTypes.CPCategory);
    }

    public void LoadInterstitial()
    {
        mgr.LoadAd(AdTypes.Interstitial);
    }

    public void ShowInterstitial()
    {
        mgr.ShowInterstitial();
    }

    public void LoadVideo()
    {
        mgr.LoadAd(AdTypes.Video);
    }

    public void ShowVideo()
    {
        mgr.ShowVideo();
    }

    public void LoadRewardedVideo()
    {
        mgr.LoadAd(AdTypes.Rewarded);
    }

    public void ShowRewardedVideo()
    {
        // RewardUser is handed over as the callback that receives the reward.
        mgr.ShowRewardedVideo(RewardUser);
    }

    public void RewardUser(TDVideoReward videoReward)
    {
        // e.g. a reward amount of 5 is shown as Reward:==5.
        rewardtxt.text = "Reward:=="+videoReward.RewardAmount;
    }

    public void isRewardedAdready()
    {
        Debug.Log("Demo: isRewardedAdReady"+mgr.IsRewardedAdReady());
    }
#endregion

    void OnGUI()
    {
    }
}
