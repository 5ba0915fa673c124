/*
 * Checks that the ad and analytics code reaches the test-side recorders AdService, AppStore,
 * Engine.Log and Events(), which collect shown ads, banners, clicks, log lines and analytics
 * events as strings. Each test wires only the components it needs, runs a short time so they
 * initialise, calls the UI handlers directly and compares the recorded strings in order.
 */
using System.Linq;
using GameAnalyticsSDK;
using GameAnalyticsSDK.Events;
using Tapdaq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void LevelEndShowsCrossPromotionThenInterstitialOnHome()
    {
        Constant.CurrEP = 1; Constant.CurrLevel = 6;
        var root = Hidden("Level");
        var hint = Obj("Hint", root, "Hint").AddComponent<HintManager>();
        hint.hintBar = Obj("HintBar", root); hint.hintText = hint.hintBar.AddComponent<Text>(); hint.hints = new[] { "Hide" };
        Obj("Ads", root).AddComponent<TapdaqHandler>();
        Obj("Tapdaq", root).AddComponent<TapdaqManager>();
        var fail = Hidden("LevelFail", root).AddComponent<LevelFail>();
        fail.waitBG = Hidden("Wait", root); fail.FreeCoinButton = Hidden("FreeCoins", root);
        // A tenth of a second lets the ad components initialise before the fail panel opens.
        root.SetActive(true); Engine.Run(0.1f);
        fail.gameObject.SetActive(true);
        Assert.True(fail.FreeCoinButton.activeSelf);
        // Opening the fail panel loads two banners, which leaving for home removes again.
        Assert.Equal(new[] { "overall:Large", "category" }, AdService.Banners);
        fail.OnHomePressed();
        Assert.Empty(AdService.Banners);
        Assert.Equal("Interstitial", AdService.Shown.Last());
        Assert.True(fail.waitBG.activeSelf);
        // After about two seconds behind the wait screen, the main menu scene is loaded and a
        // rewarded ad is ready.
        Engine.Run(2.1f);
        Assert.Equal(Constant.SCENE.MAIN_MENU, SceneManager.GetActiveScene().name);
        Assert.True(SingeltonBase<TapdaqManager>.Instance.IsRewardedAdReady());
    }

    [Fact]
    public void DemoScreenInitsLoadsShowsAndClicksEachKind()
    {
        var demo = Obj("Demo").AddComponent<TapdaqDemoGUI>();
        demo.overallImg = Obj("Overall").AddComponent<Image>();
        demo.rewardtxt = Obj("Reward").AddComponent<Text>();
        // The counter is read before TapdaqCaller exists; one frame later it has grown by exactly
        // one.
        int plays = Constant.playIteration;
        Obj("Caller").AddComponent<TapdaqCaller>();
        Engine.Frame();
        Assert.Equal(plays + 1, Constant.playIteration);
        demo.Init(); Engine.Run(0.1f);
        Assert.Contains("Demo: Ad Is Available. [Type: Rewarded, Size: Small", Engine.Log);
        demo.RequestoverAll(); demo.LoadVideo(); Engine.Frame();
        demo.ShowOverAll();
        Assert.Equal("CPOverAll:Small", demo.overallImg.sprite.name);
        // A second ShowOverAll hides the cross-promotion again and clears the sprite.
        demo.ShowOverAll();
        Assert.Null(demo.overallImg.sprite);
        demo.ClickOverAll();
        Assert.Equal(new[] { "CPOverAll:GetItNow" }, AdService.Clicks);
        demo.ShowInterstitial(); demo.ShowVideo(); demo.ShowRewardedVideo(); Engine.Frame();
        Assert.Equal("Reward:==20", demo.rewardtxt.text);
        Assert.Equal(new[] { "CPOverAll:Small", "Interstitial", "Video", "Rewarded" }, AdService.Shown);
        demo.isRewardedAdready();
        Assert.Contains("Demo: isRewardedAdReadyFalse", Engine.Log);
    }

    [Fact]
    public void PurchaseAndRewardReachAnalytics()
    {
        // The store approves purchases, so the buy button completes a purchase and produces the
        // Business event.
        AppStore.ApprovePurchases = true;
        var popup = Obj("GetFreeCoins").AddComponent<GetFreeCoins>();
        Obj("Ads").AddComponent<TapdaqHandler>();
        Obj("Tapdaq").AddComponent<TapdaqManager>();
        Engine.Run(0.1f);
        popup.OnBuyButtonPressed(); popup.OnShowVideoPressed(); Engine.Frame();
        Assert.Equal(new[] {
            "Design:Gameplay:Multiplayer:NotEnoughCoins:Buy",
            "Design:Gameplay:Multiplayer:NotEnoughCoins:FreeCoins",
            "Business:USD:99:InApp:stcoins1000:Store:receipt-1:signature-1",
            "Design:Gameplay:Multiplayer:NotEnoughCoins:FreeCoinsReceived",
            "Resource:Source:Coins:20:RewardedVid:RewardedVid" }, Events());
        // The events show a 1000-coin product and a 20-coin reward, which together make 1020 from
        // a zero balance.
        Assert.Equal(1020, PreferenceManager.currentBalance);
    }

    [Fact]
    public void ProgressionEventsGoWithOrWithoutScore()
    {
        GA_Progression.NewEvent(GAProgressionStatus.Start, "Episode1", "Level2");
        GA_Progression.NewEvent(GAProgressionStatus.Complete, "Episode1", "Level2", 0);
        // Without a score the event ends after the last progression name; with score 0 the score
        // follows an empty field.
        Assert.Equal(new[] { "Progression:Start:Episode1:Level2:", "Progression:Complete:Episode1:Level2::0" }, Events());
    }
}
