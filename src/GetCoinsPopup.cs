/*
 * Runs the main-menu popup shown when the player lacks coins, logging a design event for each
 * action. The buy button starts an in-app purchase for an amount taken from the balance. The video
 * button opens a fallback popup if no rewarded ad is loaded, or otherwise plays one through
 * TapdaqHandler. The reward callback sets the game type to multiplayer, loads the gameplay scene
 * and requests a new rewarded ad.
 */
using DarkArtsStudios.ScreenshotCreator;
using GameAnalyticsSDK;
using Tapdaq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GetCoinsPopup : MonoBehaviour {

    public GameObject VideoNotAvailablePopUp;
    public MainMenu mMainMenu;
    
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        Constant.LogDesignEvent("Menu:Multiplayer:NotEnoughCoins:Show");
    }


    public void OnBuyButtonPressed()
    {
        Constant.LogDesignEvent("Menu:Multiplayer:NotEnoughCoins:Buy");
        Constant.InAppCallFromMultiplayer = true;
        // The argument is the balance minus 50, so a balance of 30 passes -20.
        SingeltonBase<InAppHandler>.Instance.RelevantInAppCall(PreferenceManager.GetCurrentBalance() - 50);
    }

    public void OnShowVideoPressed()
    {
        Constant.LogDesignEvent("Menu:Multiplayer:NotEnoughCoins:FreeCoins");
        if (!SingeltonBase<TapdaqManager>.Instance.IsRewardedAdLoaded)
        {
            Constant.LogDesignEvent("Menu:Multiplayer:NotEnoughCoins:VideoNotAvailable");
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
        Constant.LogDesignEvent("Menu:Multiplayer:NotEnoughCoins:WatchedrAd");
        CentralVariables.GAME_TYPE = CentralVariables.gType.multi;
        mMainMenu.waitingBG.SetActive(true);
        Constant.LogDesignEvent("Menu:Multiplayer:NotEnoughCoins:GotFreeEntery");
        Constant.LogDesignEvent("Menu:Multiplayer:LoadScene");
        // LoadScene takes effect on the next frame, so the lines below still run in this call.
        SceneManager.LoadScene(Constant.SCENE.GAME_PLAYEpisode4);
        Constant.LogResourceEvent(GAResourceFlowType.Source, "Coins", 20, "RewardedVid", "RewardedVid");
        SingeltonBase<TapdaqManager>.Instance.LoadAd(AdTypes.Rewarded);
            mMainMenu.updateCoinsValue();
    }
}
