/*
 * Store-panel variant of the not-enough-coins popup, which logs a design event when shown and for
 * each button, and either button closes it.
 */
using DarkArtsStudios.ScreenshotCreator;
using GameAnalyticsSDK;
using Tapdaq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GetCoinsPopup_Stungun : MonoBehaviour {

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
        Constant.LogDesignEvent("Menu:Multiplayer:NotEnoughCoins_StorePanel:Show");
    }


    public void OnBuyButtonPressed()
    {
        Constant.LogDesignEvent("Menu:Multiplayer:NotEnoughCoins_StorePanel:Buy");
        // The current balance is passed unchanged, and the popup hides itself after the purchase
        // call.
        SingeltonBase<InAppHandler>.Instance.RelevantInAppCall(PreferenceManager.GetCurrentBalance());
        this.gameObject.SetActive(false);
    }
    public void OnOkPressed()
    {
        Constant.LogDesignEvent("Menu:Multiplayer:NotEnoughCoins_StorePanel:Ok");
        this.gameObject.SetActive(false);
    }
}
