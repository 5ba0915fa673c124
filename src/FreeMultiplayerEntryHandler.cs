/*
 * Runs the free multiplayer entry popup. Pressing the offer logs an event, shows the main menu's
 * waiting screen and plays a rewarded video. The video's reward callback sets the game type to
 * multiplayer and loads the episode 4 gameplay scene. Closing hides the popup and shows the
 * special offer panel instead.
 */
using UnityEngine;

public class FreeMultiplayerEntryHandler : MonoBehaviour {

    public MainMenu mMainMenu;

	void OnEnable () {
        Constant.LogDesignEvent("Menu:Multiplayer:FreeEntryMultiplayer:Show");
    }
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void FreeMultiplayerEntryPressed()
    {
        Constant.LogDesignEvent("Menu:Multiplayer:FreeEntryMultiplayer:GetFreeEntry");
        watchRewardedVideo();
        mMainMenu.waitingBG.SetActive(true);
    }

    public void ClosePressed()
    {
        this.gameObject.SetActive(false);
        Constant.LogDesignEvent("Menu:Multiplayer:FreeEntryMultiplayer:Cancel");
        mMainMenu.SpecialOfferPanel.SetActive(true);
    }

    public void watchRewardedVideo()
    {
        FindObjectOfType<TapdaqHandler>().ShowRewardedVideo(RewardUser);
    }

    public void RewardUser(Tapdaq.TDVideoReward videoReward)
    {
        Constant.LogDesignEvent("Menu:Multiplayer:NotEnoughCoins:WatchedrAd");

        CentralVariables.GAME_TYPE = CentralVariables.gType.multi;

        Constant.LogDesignEvent("Menu:Multiplayer:FreeEntryMultiplayer:ReceivedFreeEntry");
        Constant.LogDesignEvent("Menu:Multiplayer:FreeEntryMultiplayer:LoadScene");

        // A balance below 50, e.g. 30, sets the flag. At 50 or more the flag keeps its previous
        // value.
        if (PreferenceManager.GetCurrentBalance() < 50)
        {
            CentralVariables.WatchRewardedVideoToPlay = true;
        }

        UnityEngine.SceneManagement.SceneManager.LoadScene(Constant.SCENE.GAME_PLAYEpisode4);

        // SceneManager.LoadScene only switches scenes at the end of the frame, so this request for
        // the next rewarded ad still runs.
        SingeltonBase<TapdaqManager>.Instance.LoadAd(AdTypes.Rewarded);

    }
}
