/*
 * Handles store purchase results. On success it clears the flags recording where the purchase
 * started, grants the content for the matched product id, logs analytics and raises callbacks.
 * Episode products write unlock flags through PreferenceManager and raise the static
 * onLevelUnlocked event, while coin products add to the stored balance. Every successful result
 * ends by invoking onInAppSuccess. It also sets the target frame rate to 60 and logs login and
 * request outcomes.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppManager : SingeltonBase<InAppManager>
{

    public static event BasicCallBack onLevelUnlocked;
    public BasicCallBack onInAppSuccess;
    private int RateUsCount = 0;

    void Start()
    {
        Application.targetFrameRate = 60;
    }

    void OnApplicationPause(bool status)
    {
    }

    void showIAPPopUP(string pMsg)
    {
    }

    public void showRefreshedValue()
    {
    }

    #region InAppPurchase Events
    public void PurchaseProductResult(string package, bool result, string receipt, string signature)
    {
        Debug.Log("purchase prodcut result " + result);
        // A failed result is only logged, and no flag, balance or callback changes.
        if (result)
        {
            
           // The two origin checks are independent, so both flags are cleared if both were set.
           if (Constant.InAppCallFromMultiplayer)
            {
                Constant.InAppCallFromMultiplayer = false;
                Constant.LogDesignEvent("Menu:Multiplayer:Purchased:" + package);
            }

            if (Constant.InAppCallFromMenu)
            {
                Constant.InAppCallFromMenu = false;
                // True only for st.dis.2000coins; any other package bought from the menu sets it
                // to false.
                Constant.InAppSuccesseedForMultiplayer = package == "st.dis.2000coins";
                Constant.LogDesignEvent("Menu:Multiplayer:Purchased:" + package);
            }

            if (package == "st.epi2")
            {
                // The guard makes a repeated result for an owned episode do nothing, so the unlock
                // is not logged or announced twice.
                if (!PreferenceManager.getEPUnlocked(4))
                {
                    Constant.LogDesignEvent("MainMenu:EpisodeUnlocked4");
                    PreferenceManager.setEPUnlocked(4);
                    Constant.LogBusinessEvent(99, "st.epi2", receipt, signature);
                    if (onLevelUnlocked != null)
                    {
                        onLevelUnlocked();
                    }

                }
            }
            else if (package == "stunlock")
            {
                if (!PreferenceManager.getEPUnlocked(2))
                {
                    Constant.LogDesignEvent("MainMenu:EpisodeUnlocked2");
                    PreferenceManager.setEPUnlocked(2);
                    Constant.LogBusinessEvent(99, "stunlock", receipt, signature);
                    if (onLevelUnlocked != null)
                    {
                        onLevelUnlocked();
                    }
                }
            }
            else if (package == "st.epi3")
            {
                if (!PreferenceManager.getEPUnlocked(3))
                {
                    Constant.LogDesignEvent("MainMenu:EpisodeUnlocked3");
                    // Buying episode 3 also unlocks episode 2.
                    PreferenceManager.setEPUnlocked(2);
                    PreferenceManager.setEPUnlocked(3);
                    Constant.LogBusinessEvent(199, "st.epi3", receipt, signature);
                    if (onLevelUnlocked != null)
                    {
                        onLevelUnlocked();
                    }
                }
            }
            else if (package == "st.allepi")
            {
                // Checks only the all-episodes flag, so episodes bought earlier are set again and
                // the event still fires.
                if (!PreferenceManager.getIsAllEpisodesUnlock())
                {
                    Constant.LogDesignEvent("MainMenu:UnlockedAllEpisode");
                    PreferenceManager.setEPUnlocked(2);
                    PreferenceManager.setEPUnlocked(3);
                    PreferenceManager.setEPUnlocked(4);

                    PreferenceManager.setIsAllEpisodesUnlock();
                    Constant.LogBusinessEvent(299, "st.allepi", receipt, signature);
                    if (onLevelUnlocked != null)
                    {
                        onLevelUnlocked();
                    }
                }
            }
            else if (package == "stcoins1000")
            {
                // Coin products have no guard, so each successful result adds again; a balance of
                // 500 plus stcoins3000 gives 3500. The first argument of LogBusinessEvent differs
                // per product and is passed as written.
                PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance + 1000);
                Constant.LogBusinessEvent(99, "stcoins1000", receipt, signature);
            }
            else if (package == "stcoins3000")
            {
                PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance + 3000);
                Constant.LogBusinessEvent(199, "stcoins3000", receipt, signature);
            }
            else if (package == "stcoins6000")
            {
                PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance + 6000);
                Constant.LogBusinessEvent(299, "stcoins6000", receipt, signature);
            }
            else if (package == "stcoins12000")
            {
                PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance + 12000);
                Constant.LogBusinessEvent(499, "stcoins12000", receipt, signature);
            }
            else if (package == "stcoins30000")
            {
                PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance + 30000);
                Constant.LogBusinessEvent(999, "stcoins30000", receipt, signature);
            }
            else if (package == "stcoins80000")
            {
                PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance + 80000);
                Constant.LogBusinessEvent(1499, "stcoins80000", receipt, signature);
            }
            else if (package == "stcoins200000")
            {
                PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance + 200000);
                Constant.LogBusinessEvent(2999, "stcoins200000", receipt, signature);
            }
            else if (package == "stcoinsd5000")
            {
                PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance + 5000);
                Constant.LogBusinessEvent(99, "stcoinsd5000", receipt, signature);
            }
            else if (package == "stcoinsd15000")
            {
                PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance + 15000);
                Constant.LogBusinessEvent(199, "stcoinsd15000", receipt, signature);
            }
            else if (package == "stcoinsd30000")
            {
                PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance + 30000);
                Constant.LogBusinessEvent(299, "stcoinsd30000", receipt, signature);

            }
            else if (package == "st.dis.2000coins")
            {
                PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance + 2000);
                Constant.LogBusinessEvent(99, "st.dis.2000coins", receipt, signature);


            }

            // Raised for every successful result, including package ids that matched no branch
            // above.
            if (onInAppSuccess != null)
            {
                onInAppSuccess();
            }

        }
    }
    #endregion
    #region TFB
    void loginFailed(string error)
    {
        Debug.Log("Local Methods: Twitter login failed: " + error);
    }

    void requestDidFailEvent(string error)
    {
        Debug.Log("Local Methods: requestDidFailEvent: " + error);
    }

    /// <summary>
    /// A null result is ignored without logging.
    /// </summary>
    void requestDidFinishEvent(object result)
    {
        if (result != null)
        {
            Debug.Log("Local Methods: requestDidFinishEvent");
        }
    }
    #endregion

}
