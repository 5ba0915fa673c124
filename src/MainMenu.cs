/*
 * Runs the main menu. It shows and hides panels, gates episodes and multiplayer behind saved
 * unlock flags and the coin balance, and starts the gameplay scene. Unlock and balance state is
 * read from PreferenceManager on each use, while Constant and CentralVariables carry the chosen
 * episode, level, game type and special-offer flag into the loaded scene. Purchase, store and
 * level-unlock events are subscribed in OnEnable and removed in OnDisable; they lead back to
 * updateCoinsValue and InAppSuccess to refresh the coin text and lock images. A multiplayer scene
 * load happens only in InternetConnectionDoubleCheck, after a connectivity probe succeeds.
 */
using GameAnalyticsSDK;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Start and InAppSuccess null-check lockedStateImageEp4 but not the other lock images, so
    /// those must be assigned; updateCoinsValue is the only place that tolerates missing coin
    /// texts.
    /// </summary>
    public GameObject bottumBar, levelScreen, waitingBG, inAppPopUp, storePopUp, settingPopUp, VideoNotAvailablePopUp, inAppBG, BuyCoinsPanel, SpecialOfferPanel, FreeMultiplayerPopup, EarnCoinsByPlayingLevelsPrompt;
    public Text CoinsValue, CoinsValueInMenu;
    public StoreScript store;
    public Text stunText, stealthText;
    public GameObject lockedStateImageEp2, lockedStateImageEp4, lockedStateImageEp3, inAppLevelsPopup;

    public GameObject LevelScreenEP1, LevelScreenEP2, LevelScreenEP3,LevelScreenEP4;
    public GameObject DwnObj,RestoreNotAvailable, RestoreSucessful,GDPRPanel;
    public Text VideoRewardToastText;

    bool downloaded = false;
    /// <summary>
    /// Highest level index started by this menu instance. It starts at 0 whenever the object is
    /// created again, so after a reload the first start of any level above 0 is saved again through
    /// setCurrentLevel.
    /// </summary>
    int CurrIndex = 0;
    public GameObject[] Coins;
    public bool isInternetAvailable;
    public GameObject ErrorPanel;
    public GameObject MultiplayerLockedSprite;
    /// <summary>
    /// Guards multiplayer against repeated taps. It is set on entry and cleared by OnEnable, by the
    /// low-coin branch and by the internet failure path.
    /// </summary>
    bool MultiplayerAlreadyPressed;
    public GameObject StoryBoard;
    private string _errorMessage;
    public Text errorText;

    void Start()
    {

        // Each lock image is shown while its flag is still locked. The Ep3 image follows flag 2
        // and the Ep2 image follows flag 4, the same pairing InAppSuccess uses.
        lockedStateImageEp3.SetActive(!PreferenceManager.getEPUnlocked(2));

        if (lockedStateImageEp4 != null)
        {
            lockedStateImageEp4.SetActive(!PreferenceManager.getEPUnlocked(3));
        }

        lockedStateImageEp2.SetActive(!PreferenceManager.getEPUnlocked(4));

        // The ad handler is optional here; when none exists, no menu ad is closed.
        if (FindObjectOfType<TapdaqHandler>() != null)
            FindObjectOfType<TapdaqHandler>().CloseMenuAd();

        Constant.LogDesignEvent("MainMenu");
        updateCoinsValue();
        // Resetting to single player means a return from multiplayer starts the menu in
        // single-player mode.
        CentralVariables.GAME_TYPE = CentralVariables.gType.single;
    }
    private void OnEnable()
    {
        MultiplayerAlreadyPressed = false;
        // InAppManager.onLevelUnlocked is accessed through the type, so it is static and outlives
        // this object; OnDisable removes each of these handlers so a disabled menu is not called
        // back.
        SingeltonBase<InAppManager>.Instance.onInAppSuccess += updateCoinsValue;
        store.onStorePurchase += updateCoinsValue;
        InAppManager.onLevelUnlocked += InAppSuccess;
        CheckMultiplayerUnlocked();
    }
    private void OnDisable()
    {
        SingeltonBase<InAppManager>.Instance.onInAppSuccess -= updateCoinsValue;
        store.onStorePurchase -= updateCoinsValue;
        InAppManager.onLevelUnlocked -= InAppSuccess;
    }

    public void OnPlayButtonPressed()
    {
        CentralVariables.GAME_TYPE = CentralVariables.gType.single;
        Constant.LogDesignEvent("MainMenu:PLayButton");
        // On a first play the storyboard is shown instead of the level list. Its end calls
        // GameplayAfterStoryBoard, which clears the flag and starts level 1 of episode 1.
        if(PreferenceManager.GetIsGamePlayedFirstTime())
        {
            StoryBoard.SetActive(true);
        }
        else
        levelScreen.SetActive(true);
    }
    public void GameplayAfterStoryBoard()
    {
        PreferenceManager.SetIsGamePlayedFirstTime(0);
        Constant.CurrEP = 1;
        BtnPressed(1);
    }
    public void OpenGDPRPanel()
    {
        GDPRPanel.SetActive(true);
    }

    public void RestorePurchase()
    {
        Constant.LogDesignEvent("MainMenu:RestorePressed");
        // The handler is attached before the restore starts so the completion event cannot be
        // missed. Each press adds one subscription and each completion removes one.
        SingeltonBase<StoreManager>.Instance.onQueryInventorySucceed += OnRestorePurchaseComplete;
        SingeltonBase<StoreManager>.Instance.RestoreCompletedTransactions();
    }
    public void OnRestorePurchaseComplete(int ItemsRestored)
    {
        if (ItemsRestored > 0)
        {
            Constant.LogDesignEvent("MainMenu:RestoreSuccessful");
            RestoreSucessful.SetActive(true);
        }
        else
        {
            Constant.LogDesignEvent("MainMenu:RestoreNotAvailable");
            RestoreNotAvailable.SetActive(true);
        }
        // Detaching here limits the handler to a single restore result.
        SingeltonBase<StoreManager>.Instance.onQueryInventorySucceed -= OnRestorePurchaseComplete;
    }

    public void LevelBackBtnPressed()
    {
        levelScreen.SetActive(false);
    }
    public void RateUsButtonPressed()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    /// <summary>
    /// A level opens only when index is at most the locking index. For example, with a locking
    /// index of 5, levels 1 to 5 load and 6 is ignored with no feedback. Episode 1 loads
    /// asynchronously and the others load synchronously. Both paths write CurrLevel and the saved
    /// level in the same call that starts the load.
    /// </summary>
    public void BtnPressed(int index)
    {
        if (Constant.CurrEP == 1)
        {
            if (index < (PreferenceManager.getLevelLockingIndex() + 1))
            {
                waitingBG.SetActive(true);
                SceneManager.LoadSceneAsync(Constant.SCENE.GAME_PLAYEpisode4);
                Constant.CurrLevel = index;
                // The saved level rises only within this instance. With CurrIndex 3, index 2 is
                // not saved and index 4 is saved.
                if (index > CurrIndex)
                {
                    CurrIndex = index;
                    PreferenceManager.setCurrentLevel(index);
                }
            }
        }
        else
        {
            if (index < (PreferenceManager.getLevelLockingIndex() + 1))
            {
                SceneManager.LoadScene(Constant.SCENE.GAME_PLAYEpisode4);
                Constant.CurrLevel = index;
                if (index > CurrIndex)
                {
                    CurrIndex = index;
                    PreferenceManager.setCurrentLevel(index);
                }
                waitingBG.SetActive(true);
            }
        }
    }

    public void Episode1Tap()
    {
        Constant.LogDesignEvent("MainMenu:Episode1");
        Constant.CurrEP = 1;
        ShowLevelScreen();
    }

    public void Episode2Tap()
    {
        // A locked episode sends a purchase request through InAppHandler instead of opening its
        // level screen. A later unlock reaches InAppSuccess through onLevelUnlocked.
        if (PreferenceManager.getEPUnlocked(2))
        {
            Constant.LogDesignEvent("MainMenu:Episode2");
            Constant.CurrEP = 2;
            ShowLevelScreen();
        }
        else
        {
            Constant.LogDesignEvent("MainMenu:UnlockEpisode");
            SingeltonBase<InAppHandler>.Instance.onIAP(0);
        }
    }

    public void Episode4Tap()
    {
        if (PreferenceManager.getEPUnlocked(4))
        {
            Constant.LogDesignEvent("MainMenu:Episode4");
            Constant.CurrEP = 4;
            ShowLevelScreen();
        }
        else
        {
            Constant.LogDesignEvent("MainMenu:UnlockEpisode");
            SingeltonBase<InAppHandler>.Instance.onIAP(13);
        }
    }

    public void UnlockAllEps()
    {
        if(!PreferenceManager.getIsAllEpisodesUnlock())
        {
            Constant.LogDesignEvent("MainMenu:UnlockAllEpisodes");
            SingeltonBase<InAppHandler>.Instance.onIAP(14);
        }

    }

    public void consumeTestInapp()
    {
    }

    public void Episode3Tap()
    {
    }
    public void InAppPopUp()
    {
        inAppPopUp.SetActive(true);
        inAppBG.SetActive(true);
    }

    public void StorePopUp()
    {
        storePopUp.SetActive(true);
    }

    public void ClosesStoreButton()
    {
        storePopUp.SetActive(false);
        inAppPopUp.SetActive(false);
        inAppBG.SetActive(false);
    }

    /// <summary>
    /// Called directly and as the handler for in-app and store purchases. When the multiplayer
    /// special-offer flag is set, it logs the 2000-coin grant and starts the connectivity check
    /// that leads into the multiplayer scene.
    /// </summary>
    public void updateCoinsValue()
    {
        if (CoinsValue != null)
        {
            CoinsValue.text = PreferenceManager.currentBalance.ToString();
        }
        if (CoinsValueInMenu != null)
        {
            CoinsValueInMenu.text = PreferenceManager.currentBalance.ToString();
        }
        if (Constant.InAppSuccesseedForMultiplayer)
        {
            Constant.LogDesignEvent("Menu:Multiplayer:"+Constant.Prefix+":SpecialOffer:Buy:Successful");
            Constant.LogResourceEvent(GAResourceFlowType.Source, "Coins", 2000, "RewardedSpecialOffer", "RewardedSpecialOffer");
            waitingBG.SetActive(true);
            InternetConnectionDoubleCheck();
        }
    }

    /// <summary>
    /// Unlocking everything hides all lock images; otherwise unlock 3 (bought with 2) hides
    /// lockedStateImageEp4 and Ep3, or unlock 2 hides Ep3; unlock 4, bought on its own, hides Ep2 too.
    /// </summary>
    void InAppSuccess()
    {
        if (PreferenceManager.getIsAllEpisodesUnlock())
        {
            lockedStateImageEp2.SetActive(false);
            lockedStateImageEp3.SetActive(false);
            if (lockedStateImageEp4 != null)
            {
                lockedStateImageEp4.SetActive(false);
            }
        

        }
        else if (PreferenceManager.getEPUnlocked(3))
        {
            if (lockedStateImageEp4 != null)
            {
                lockedStateImageEp4.SetActive(false);

            }

            lockedStateImageEp3.SetActive(false);
        }

        else if (PreferenceManager.getEPUnlocked(2))
        {
            lockedStateImageEp3.SetActive(false);
        }
        if (PreferenceManager.getEPUnlocked(4))
        {
            lockedStateImageEp2.SetActive(false);
        }



    }

    /// <summary>
    /// Opens the level panel for Constant.CurrEP and hides the episode picker. A CurrEP outside 1
    /// to 4 hides the picker and opens no panel. OnBackBtnPress reverses this with the same CurrEP
    /// test.
    /// </summary>
    public void ShowLevelScreen()
    {
        if(Constant.CurrEP == 1)
        {
            LevelScreenEP1.SetActive(true);
        }
        else if(Constant.CurrEP == 3)
        {
            LevelScreenEP3.SetActive(true);
        }
        else if (Constant.CurrEP == 2)
        {
            LevelScreenEP2.SetActive(true);
        }
        else if (Constant.CurrEP == 4)
        {
            LevelScreenEP4.SetActive(true);
        }

        levelScreen.SetActive(false);

    }

    public void OnBackBtnPress()
    {
        if (Constant.CurrEP == 1)
        {
            LevelScreenEP1.SetActive(false);
        }
        else if (Constant.CurrEP == 3)
        {
            LevelScreenEP3.SetActive(false);
        }

        else if (Constant.CurrEP == 2)
        {
            LevelScreenEP2.SetActive(false);
        }
        else if (Constant.CurrEP == 4)
        {
            LevelScreenEP4.SetActive(false);
        }

        levelScreen.SetActive(true);
    }

    public void CheckMultiplayerUnlocked()
    {
        // The lock sprite is only ever hidden here; a locked state leaves it as set up in the
        // scene.
        if (PreferenceManager.GetMultiplayerUnlocked())
            MultiplayerLockedSprite.SetActive(false);
    }

    public void MultiPlayerButtonPressed()
    {
        if (PreferenceManager.GetMultiplayerUnlocked() && !MultiplayerAlreadyPressed)
        {
            MultiplayerAlreadyPressed = true;
            Constant.LogDesignEvent("Menu:Multiplayer:Tap:"+ PreferenceManager.getCurrentLevelEp1());
            // Branches by balance and tutorial counter. With 30 coins and a counter of 3, the
            // offer popup is shown. With 30 coins and a counter of 1, or 80 coins and a counter of
            // 1, entry is free. With 80 coins and a counter of 2, the coin animation runs, then
            // the check.
            if (PreferenceManager.currentBalance < 50 && PreferenceManager.getIsTutorialLevelsWithBot() > 1)
            {
                Constant.LogDesignEvent("Menu:Multiplayer:UserHasLessCoins");
                // With a rewarded ad loaded, the free-entry popup is offered; otherwise the
                // special offer is shown. Prefix labels later analytics events.
                if (SingeltonBase<TapdaqManager>.Instance.IsRewardedAdLoaded)
                {
                    Constant.Prefix = "CancelFreeMultiplayer";
                    FreeMultiplayerPopup.SetActive(true);
                }
                else
                {
                    Constant.Prefix = "NoRad";
                    SpecialOfferPanel.SetActive(true);
                }
                // Nothing loads on this branch, so the guard is cleared to let the player tap
                // again.
                MultiplayerAlreadyPressed = false;
                if(PreferenceManager.getPlayedMultiplayer()>0)
                {
                    Constant.LogDesignEvent("Menu:Multiplayer:DeniedDueToCoins:"+PreferenceManager.getPlayedMultiplayer());
                }
            }
            else if(PreferenceManager.currentBalance < 50 && PreferenceManager.getIsTutorialLevelsWithBot() < 2)
            {
                InternetConnectionDoubleCheck();
                waitingBG.SetActive(true);
            }
            else if (PreferenceManager.currentBalance >= 50 && PreferenceManager.getIsTutorialLevelsWithBot() < 2)
            {
                InternetConnectionDoubleCheck();
                waitingBG.SetActive(true);
            }
            else
            {

                // The animation and the probe run side by side. The probe waits at least one
                // second before it can load the scene.
                StartCoroutine(CoinsDeducted());
                InternetConnectionDoubleCheck();
            }
        }
    }

    /// <summary>
    /// Activates each non-null coin object, one per frame. It then counts the displayed balance
    /// down by one per frame for 50 frames, so 120 shows as 70. Only the text changes in this
    /// method; the stored balance is untouched.
    /// </summary>
    public IEnumerator CoinsDeducted()
    {
        int i = 0, coins = PreferenceManager.currentBalance;
        for (int k = 0; k < Coins.Length; k++)
        {
            if (Coins[k] != null)
            {
                Coins[k].SetActive(true);
            }
            yield return new WaitForEndOfFrame();
        }
        while (i < 50)
        {
            CoinsValueInMenu.text = (--coins).ToString();
            yield return new WaitForEndOfFrame();
            i++;
        }
        waitingBG.SetActive(true);
    }

    public void GetFreeCoins()
    {
        Constant.LogDesignEvent("Menu:GetFreeCoins:Tap");
        OnShowRewardedVideo();
    }

    /// <summary>
    /// watchRewardedVideo looks up a TapdaqHandler without a null check, so one must exist when an
    /// ad is loaded.
    /// </summary>
    public void OnShowRewardedVideo()
    {
        if (!SingeltonBase<TapdaqManager>.Instance.IsRewardedAdLoaded)
        {
            Constant.LogDesignEvent("Menu:GetFreeCoins:VideoNotAvailable");
            VideoNotAvailablePopUp.SetActive(true);
        }
        else
        {
            watchRewardedVideo();
        }
    }

    public void OnSettingButtonPressed()
    {
        settingPopUp.SetActive(true);
        Constant.LogDesignEvent("MainMenu:SettingPopup:Show");
    }

    #region rewarded video

    public void watchRewardedVideo()
    {
        FindObjectOfType<TapdaqHandler>().ShowRewardedVideo(RewardUser);
    }

    /// <summary>
    /// The reward's contents are not read; every completed video grants the fixed amount in
    /// UpdateCoins.
    /// </summary>
    public void RewardUser(Tapdaq.TDVideoReward videoReward)
    {
        UpdateCoins();
    }
    void UpdateCoins()
    {
        Constant.LogDesignEvent("Menu:NotEnoughCoins:FreeCoinsReceived");
        // Requests a new rewarded ad when none is ready, so the next free-coins tap can show one.
        if(!SingeltonBase<TapdaqManager>.Instance.IsRewardedAdReady())
        {
            Debug.Log("RewardUser load rAd again");
            SingeltonBase<TapdaqManager>.Instance.LoadAd(AdTypes.Rewarded);
        }
        else{ Debug.Log("RewardUser load rAd again failed");}

            Constant.LogResourceEvent(GAResourceFlowType.Source, "Coins", 20, "RewardedVid", "RewardedVid");
        // Adds 20 to the stored balance, so 35 becomes 55. updateCoinsValue then refreshes both
        // texts.
        PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance + 20);
        PreferenceManager.setFreeCoinsReceived(1);
        updateCoinsValue();
        Debug.Log("Meldalia:Coins_Updating_After_Rad");
        VideoRewardToastText.gameObject.SetActive(true);
        VideoRewardToastText.text = "20 Coins have been received.";
        StartCoroutine(HideToastText());
    }

    /// <summary>
    /// Each reward starts its own timer, so with overlapping rewards the earliest timer hides the
    /// toast.
    /// </summary>
    IEnumerator HideToastText()
    {
        yield return new WaitForSeconds(2);
        VideoRewardToastText.gameObject.SetActive(false);
    }
    #endregion

    public void PrivacyPolicyButtonPressed()
    {
        Constant.LogDesignEvent("MainMenu:PrivacyPolicyPressed");
        Application.OpenURL("https://privacy.example/policy");
    }

    public void DownloadBundle()
    {
    }
    /// <summary>
    /// The setter also writes the message into errorText, which must be assigned before any failure
    /// path runs.
    /// </summary>
    public string errorMessage
    {
        get
        {
            return _errorMessage;
        }
        set
        {
            _errorMessage = value;
            errorText.text = value;
        }
    }

    /// <summary>
    /// On success it sets multiplayer mode and loads the gameplay scene. On a first failure it runs
    /// a second probe before showing the error.
    /// </summary>
    public void InternetConnectionDoubleCheck()
    {
        StartCoroutine(checkInternetConnection((isConnected) => {
            isInternetAvailable = isConnected;
            if (!isInternetAvailable)
            {
                // The error handling runs when the second probe finishes, whatever its result;
                // that result only updates isInternetAvailable. This path clears the guard and the
                // offer flag and restores the coin text that CoinsDeducted counted down.
                StartCoroutine(checkInternetConnection((isConnectedd) => {
                    isInternetAvailable = isConnectedd;
                    Constant.InAppSuccesseedForMultiplayer = false;
                    errorMessage = "Internet Not Available";
                    waitingBG.SetActive(false);
                    MultiplayerAlreadyPressed = false;
                    CoinsValueInMenu.text = PreferenceManager.currentBalance.ToString();
                    Constant.LogDesignEvent("Menu:Multiplayer:InternetNotAvailable");
                    ErrorPanel.SetActive(true);
                }));
            }
            else
            {

                // The game type is set before the load so the gameplay scene starts in multiplayer
                // mode.
                CentralVariables.GAME_TYPE = CentralVariables.gType.multi;
                // The special-offer flag is cleared here and on the failure path. This keeps a
                // later updateCoinsValue call from logging the purchase and starting the check a
                // second time.
                if (Constant.InAppSuccesseedForMultiplayer)
                {
                    Constant.LogDesignEvent("Menu:Multiplayer:" + Constant.Prefix + ":SpecialOffer:LoadScene");
                     Constant.InAppSuccesseedForMultiplayer = false;
                }
                else
                {
                    Constant.LogDesignEvent("Menu:Multiplayer:LoadScene");
                }
                waitingBG.SetActive(true);
                SceneManager.LoadScene(Constant.SCENE.GAME_PLAYEpisode4);
            }
        }
        ));
    }
    /// <summary>
    /// Waits one second, then requests a page through WWW and reports false when error is non-null.
    /// A failed check therefore takes at least two seconds across both probes.
    /// </summary>
    public IEnumerator checkInternetConnection(Action<bool> action)
    {
        yield return new WaitForSeconds(1f);
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
            Debug.Log("error:" + www.error);
            action(false);
        }
        else
        {
            action(true);
        }
    }
    public void NotEnoughCoinsCancelPressed()
    {
        // Closes the panel and logs the cancel; the multiplayer guard was already cleared when the
        // offer was shown.
        BuyCoinsPanel.SetActive(false);
        Constant.LogDesignEvent("Menu:Multiplayer:NotEnoughCoins:Cancel");
    }
    public void SpecialOfferCancelPressed()
    {
        SpecialOfferPanel.SetActive(false);
        Constant.LogDesignEvent("Menu:Multiplayer:SpecialOffer:Cancel");
    }
}
