/*
 * Drives the main menu end to end against a simulated engine, store, ad service and analytics log
 * supplied by the GameTest base. Each test seeds saved preferences and static flags, builds a
 * fresh menu through Menu(), then advances single frames or simulated seconds with Engine. It then
 * checks panel visibility, the coin balance and labels, the active scene name and the recorded
 * analytics events. Purchases complete only after a test sets AppStore.ApprovePurchases, and the
 * connection check passes only after Internet(true). So pairs of unpaid and paid, or offline and
 * online, steps show both outcomes of one flow.
 */
using System.Linq;
using Tapdaq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Canvas from the latest Menu() call; tests hang extra objects such as the carousel, shop or
    /// store panel under it.
    /// </summary>
    GameObject root;

    /// <summary>
    /// xUnit makes a new instance per test, but these flags are static and outlive it, so each test
    /// starts with them cleared and the connection check failing.
    /// </summary>
    public MenuTests()
    {
        Constant.InAppCallFromMenu = Constant.InAppCallFromMultiplayer = Constant.InAppSuccesseedForMultiplayer = false;
        CentralVariables.WatchRewardedVideoToPlay = false;
        Internet(false);
    }

    // The menu scene as the host builds it: popups hidden, lock images shown, its popup scripts, store, ads and purchases.
    MainMenu Menu()
    {
        // The canvas starts hidden and is activated only at the end, so every component added
        // below wakes with its references already wired.
        root = Hidden("Canvas");
        var m = Obj("MainMenu", root).AddComponent<MainMenu>();
        // Each public GameObject field gets a hidden child named exactly after the field, and each
        // Text field a new label; MultiplayerShortOfCoinsBranches matches panels by these names.
        foreach (var f in typeof(MainMenu).GetFields())
            if (f.FieldType == typeof(GameObject)) f.SetValue(m, Hidden(f.Name, root));
            else if (f.FieldType == typeof(Text)) f.SetValue(m, Obj(f.Name, root).AddComponent<Text>());
        // The lock images start shown, so a test that later finds one hidden knows the menu hid
        // it.
        foreach (var g in new[] { m.lockedStateImageEp2, m.lockedStateImageEp3, m.lockedStateImageEp4, m.MultiplayerLockedSprite }) g.SetActive(true);
        m.VideoRewardToastText.gameObject.SetActive(false);
        // One hidden coin object; the multiplayer test expects it to appear once the entry fee
        // starts counting down.
        m.Coins = new[] { Hidden("Coin", root) };
        m.store = Obj("Store", root).AddComponent<StoreScript>();
        Obj("Ads", root).AddComponent<TapdaqHandler>();
        Obj("Tapdaq", root).AddComponent<TapdaqManager>();
        Obj("InApp", root).AddComponent<InAppManager>();
        // The popups get a back reference to the menu so their buttons can act on it.
        m.SpecialOfferPanel.AddComponent<SpecialOfferPopup>().mMainMenu = m;
        m.FreeMultiplayerPopup.AddComponent<FreeMultiplayerEntryHandler>().mMainMenu = m;
        m.EarnCoinsByPlayingLevelsPrompt.AddComponent<EarnCoinsByPlayingLevels>();
        var buy = m.BuyCoinsPanel.AddComponent<GetCoinsPopup>();
        buy.mMainMenu = m; buy.VideoNotAvailablePopUp = m.VideoNotAvailablePopUp;
        var toast = Hidden("Toast", root).AddComponent<Text>();
        toast.gameObject.AddComponent<DisableMessage>().ToastMessage = toast;
        var gdpr = m.GDPRPanel.AddComponent<GDPRInMenu>();
        // OnPrivacyPolicy is expected to open exactly this address.
        gdpr.GDPR_Panel = m.GDPRPanel; gdpr.ToastMessage = toast; gdpr.privacyPolicyURL = "https://privacy.example/gdpr";
        root.SetActive(true);
        return m;
    }

    static string Scene() { return SceneManager.GetActiveScene().name; }
    static int Balance() { return PreferenceManager.currentBalance; }

    [Fact]
    public void MenuOpensWithUnlocksBalanceAndMenuAdClosed()
    {
        // Unlock value 4 is expected to clear only the lockedStateImageEp2 image, multiplayer
        // value 5 clears its lock sprite, and 120 shows on both coin labels.
        PreferenceManager.setEPUnlocked(4); PreferenceManager.SetCurrentBalance(120); PreferenceManager.SetMultiplayerUnlocked(5);
        var m = Menu();
        // A cross promotion opened before the first frame must be gone after it, leaving no
        // banners.
        UnityEngine.Object.FindObjectOfType<TapdaqHandler>().ShowCrossPromotion(3);
        Engine.Frame();
        Assert.False(m.lockedStateImageEp2.activeSelf);
        Assert.True(m.lockedStateImageEp3.activeSelf && m.lockedStateImageEp4.activeSelf);
        Assert.False(m.MultiplayerLockedSprite.activeSelf);
        Assert.Equal("120", m.CoinsValue.text); Assert.Equal("120", m.CoinsValueInMenu.text);
        Assert.Empty(AdService.Banners);
        Assert.Contains("Design:MainMenu", Events());
    }

    [Fact]
    public void PlayShowsStoryboardFirstThenEpisodePicker()
    {
        // Level 7 is left over so the storyboard path is seen to restart at level 1.
        Constant.CurrLevel = 7;
        var m = Menu(); Engine.Frame();
        m.OnPlayButtonPressed();
        Assert.True(m.StoryBoard.activeSelf);
        m.GameplayAfterStoryBoard(); Engine.Frame();
        Assert.Equal(Constant.SCENE.GAME_PLAYEpisode4, Scene());
        Assert.Equal(1, Constant.CurrLevel);
        // A second menu skips the storyboard and opens the level picker, so the storyboard appears
        // only on the first play.
        m = Menu(); Engine.Frame();
        m.OnPlayButtonPressed();
        Assert.True(m.levelScreen.activeSelf); Assert.False(m.StoryBoard.activeSelf);
        m.LevelBackBtnPressed();
        Assert.False(m.levelScreen.activeSelf);
    }

    [Fact]
    public void CarouselSlidesOnLongDragAndSelectsTappedEpisode()
    {
        var m = Menu();
        var c = Obj("Carousel", root).AddComponent<CarouselEventListenerNew>();
        var t = typeof(CarouselEventListenerNew);
        for (int k = 1; k <= 4; k++)
        {
            var card = Obj("Ep" + k, c.gameObject);
            // Cards sit at x 100, 200, 300 and 400, so a rotation step can be read from the
            // positions.
            card.transform.localPosition = new Vector3(100 * k, 0, 0);
            t.GetField("episode" + k).SetValue(c, card);
            t.GetField("episode" + k + "Overlay").SetValue(c, card.AddComponent<Image>());
        }
        c.episodeSelectedOverlay = Enumerable.Range(0, 4).Select(k => Obj("Sel", root).AddComponent<Image>()).ToArray();
        c.menu = m; c.speedForAlpha = 5;
        Engine.Frame();
        Assert.True(c.episodeSelectedOverlay[0].enabled);
        // A press and release 60 units apart leaves the selection at 0, while the 200-unit drag
        // below advances it to 1.
        Engine.MouseDown(0); Engine.Frame();
        Engine.mousePosition = new Vector3(60, 0, 0); Engine.MouseUp(0); Engine.Frame();
        Assert.Equal(0, c.i);
        Engine.MouseDown(0); Engine.Frame();
        Engine.mousePosition = new Vector3(200, 0, 0); Engine.MouseUp(0); Engine.Frame();
        Assert.Equal(1, c.i);
        // After 1.1 simulated seconds the slide is done: episode1 moves from 100 to 200, the slot
        // episode2 held, and episode4 wraps from 400 to 100.
        Engine.Run(1.1f);
        Assert.Equal(200, c.episode1.transform.localPosition.x, 2);
        Assert.Equal(100, c.episode4.transform.localPosition.x, 2);
        // Last played is 3 beforehand, so the call is seen to rewrite it to 1 and move the
        // selected overlay to the first card.
        PreferenceManager.setLastPlayedEP(3);
        c.ChecktThePositionSprite1();
        Assert.True(m.LevelScreenEP1.activeSelf);
        Assert.Equal(1, PreferenceManager.getLastPlayedEP());
        Assert.True(c.episodeSelectedOverlay[0].enabled && !c.episodeSelectedOverlay[2].enabled);
        c.ChecktThePositionSprite3();
        Assert.Equal(2, c.i);
        c.i = 1; c.RotateToEpisode2(); Engine.Run(0.5f);
        Assert.Equal(3, c.i);
    }

    [Fact]
    public void LevelTilesFollowUnlockIndexAndOnlyUnlockedLevelsLoad()
    {
        // Unlock index 3 against tiles indexed 2, 3 and 4: index 2 is below it and gets the done
        // sprite, index 3 equals it and gets the current sprite. The lock (child 1, after Number)
        // is hidden on index 2 and shown on index 4.
        PreferenceManager.setLevelLockingIndex(3);
        var m = Menu();
        Sprite done = new Sprite(), current = new Sprite();
        var tiles = new LevelScreen[3];
        for (int k = 0; k < 3; k++)
        {
            var tile = Obj("Tile", m.LevelScreenEP1);
            tile.AddComponent<Image>(); Obj("Number", tile); Obj("Lock", tile);
            tiles[k] = tile.AddComponent<LevelScreen>();
            tiles[k].index = k + 2; tiles[k].hiddenObj = done; tiles[k].currentObj = current;
        }
        Engine.Frame();
        m.Episode1Tap();
        Assert.False(m.levelScreen.activeSelf);
        Assert.Equal(done, tiles[0].GetComponent<Image>().sprite);
        Assert.Equal(current, tiles[1].GetComponent<Image>().sprite);
        Assert.True(!tiles[0].transform.GetChild(1).gameObject.activeSelf && tiles[2].transform.GetChild(1).gameObject.activeSelf);
        m.OnBackBtnPress();
        Assert.True(m.levelScreen.activeSelf && !m.LevelScreenEP1.activeSelf);
        // Level 4 lies past unlock index 3, so no waiting background appears; level 3 loads and is
        // stored in both Constant.CurrLevel and the saved current level.
        m.BtnPressed(4); Engine.Frame();
        Assert.False(m.waitingBG.activeSelf);
        m.BtnPressed(3); Engine.Frame();
        Assert.Equal(Constant.SCENE.GAME_PLAYEpisode4, Scene());
        Assert.Equal(3, Constant.CurrLevel); Assert.Equal(3, PreferenceManager.getCurrentLevel());
    }

    [Fact]
    public void LockedEpisodesUnlockAndHideTheirLocksOnlyWhenPaid()
    {
        var m = Menu(); Engine.Frame();
        // An unpaid tap leaves episode 2 locked; Episode2Tap is checked against
        // lockedStateImageEp3, and Episode4Tap below against lockedStateImageEp2.
        m.Episode2Tap(); Engine.Frame();
        Assert.False(PreferenceManager.getEPUnlocked(2)); Assert.True(m.lockedStateImageEp3.activeSelf);
        AppStore.ApprovePurchases = true;
        m.Episode2Tap(); Engine.Frame();
        Assert.True(PreferenceManager.getEPUnlocked(2)); Assert.False(m.lockedStateImageEp3.activeSelf);
        m.Episode4Tap(); Engine.Frame();
        Assert.True(PreferenceManager.getEPUnlocked(4)); Assert.False(m.lockedStateImageEp2.activeSelf);
        Assert.True(m.lockedStateImageEp4.activeSelf);
        // Once episode 4 is paid, tapping it again opens its level screen.
        m.Episode4Tap();
        Assert.True(m.LevelScreenEP4.activeSelf);
        // UnlockAllEps clears the lock image still shown, lockedStateImageEp4.
        m.UnlockAllEps(); Engine.Frame();
        Assert.True(PreferenceManager.getIsAllEpisodesUnlock()); Assert.False(m.lockedStateImageEp4.activeSelf);
    }

    [Fact]
    public void CoinPacksAddCoinsOnlyWhenPaidAndRefreshLabels()
    {
        PreferenceManager.SetCurrentBalance(30);
        var m = Menu();
        var shop = Obj("Shop", root).AddComponent<InAppScreenHandler>();
        Engine.Frame();
        // Pack 2 unpaid leaves 30. Paid, it adds 1000 for 1030 on both labels, and the buy popup
        // then adds another 1000: 30 + 1000 + 1000 = 2030.
        shop.onIAP(2); Engine.Frame();
        Assert.Equal(30, Balance());
        AppStore.ApprovePurchases = true;
        shop.onIAP(2); Engine.Frame();
        Assert.Equal(1030, Balance());
        Assert.Equal("1030", m.CoinsValue.text); Assert.Equal("1030", m.CoinsValueInMenu.text);
        m.BuyCoinsPanel.GetComponent<GetCoinsPopup>().OnBuyButtonPressed(); Engine.Frame();
        Assert.Equal(2030, Balance());
        Assert.Contains("Design:Menu:Multiplayer:Purchased:stcoins1000", Events());
    }

    // The store panel buys the smallest pack above the balance it passes, the largest at most.
    [Theory]
    [InlineData(2500, 3000)]
    [InlineData(300000, 200000)]
    public void StorePanelBuysTheCoveringPack(int balance, int pack)
    {
        // With 2500 the 3000 pack is chosen, ending at 5500; 300000 is above the largest pack, so
        // 200000 is bought, ending at 500000.
        PreferenceManager.SetCurrentBalance(balance);
        AppStore.ApprovePurchases = true;
        var m = Menu();
        var panel = Obj("StorePanel", root).AddComponent<GetCoinsPopup_Stungun>();
        Engine.Frame();
        panel.OnBuyButtonPressed(); Engine.Frame();
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal(balance + pack, Balance());
    }

    [Fact]
    public void SpecialOfferBoughtForMultiplayerGoesOnToTheMatch()
    {
        // The balance is left at 0, so tapping multiplayer online, unlocked and past two bot
        // matches opens the special offer.
        PreferenceManager.SetMultiplayerUnlocked(5); PreferenceManager.setIsTutorialLevelsWithBot(2);
        Internet(true);
        var m = Menu(); Engine.Frame();
        m.MultiPlayerButtonPressed();
        var offer = m.SpecialOfferPanel.GetComponent<SpecialOfferPopup>();
        Assert.True(offer.gameObject.activeSelf);
        // Declining the offer moves the player to the replay-levels prompt.
        offer.NoThanksPressed();
        Assert.True(m.EarnCoinsByPlayingLevelsPrompt.activeSelf);
        Assert.Contains("Design:Menu:Multiplayer:NoRad:SpecialOffer:ReplayLevelPopup", Events());
        // An unpaid purchase leaves the balance at 0 even after 1.5 seconds.
        offer.BuyNowPressed(); Engine.Run(1.5f);
        Assert.Equal(0, Balance());
        AppStore.ApprovePurchases = true;
        // A paid purchase started from an episode tap loads no scene; only the one started by the
        // offer goes on to the match and adds 2000 coins, and InAppSuccesseedForMultiplayer is
        // false again afterwards.
        m.Episode2Tap(); Engine.Run(1.5f);
        Assert.Null(Scene());
        offer.BuyNowPressed(); Engine.Run(1.5f);
        Assert.Equal(2000, Balance());
        Assert.Equal(Constant.SCENE.GAME_PLAYEpisode4, Scene());
        Assert.False(Constant.InAppSuccesseedForMultiplayer);
        Assert.Contains("Resource:Source:Coins:2000:RewardedSpecialOffer:RewardedSpecialOffer", Events());
        Assert.Contains("Design:Menu:Multiplayer:NoRad:SpecialOffer:LoadScene", Events());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void RestoreShowsWhatTheStoreFinds(bool owned)
    {
        // When the store already owns the product, restore shows the success panel, unlocks saved
        // episode 4 and hides lockedStateImageEp2; otherwise only the not-available panel shows.
        if (owned) AppStore.AddOwned("st.epi2");
        var m = Menu(); Engine.Frame();
        m.RestorePurchase(); Engine.Frame();
        Assert.Equal(owned, m.RestoreSucessful.activeSelf);
        Assert.Equal(!owned, m.RestoreNotAvailable.activeSelf);
        Assert.Equal(owned, PreferenceManager.getEPUnlocked(4));
        Assert.Equal(!owned, m.lockedStateImageEp2.activeSelf);
    }

    [Fact]
    public void FreeCoinsVideoAddsTwentyOrSaysNoneIsAvailable()
    {
        var m = Menu(); Engine.Frame();
        // The first call comes before any simulated time passes, when no video is ready; 0.1
        // seconds later one is, and watching it adds 20 coins.
        m.GetFreeCoins();
        Assert.True(m.VideoNotAvailablePopUp.activeSelf);
        Engine.Run(0.1f);
        m.GetFreeCoins(); Engine.Frame();
        Assert.Equal(20, Balance()); Assert.True(PreferenceManager.getFreeCoinsReceived());
        Assert.Equal("20", m.CoinsValueInMenu.text);
        Assert.True(m.VideoRewardToastText.gameObject.activeSelf);
        Assert.Equal("20 Coins have been received.", m.VideoRewardToastText.text);
        // The reward toast is gone after 2.1 seconds, and a rewarded ad is ready again afterwards.
        Engine.Run(2.1f);
        Assert.False(m.VideoRewardToastText.gameObject.activeSelf);
        Assert.True(SingeltonBase<TapdaqManager>.Instance.IsRewardedAdReady());
    }

    [Fact]
    public void SettingsStorePrivacyChoiceToastHidesAndUrlsOpen()
    {
        var m = Menu(); Engine.Frame();
        var gdpr = m.GDPRPanel.GetComponent<GDPRInMenu>();
        m.OnSettingButtonPressed();
        Assert.True(m.settingPopUp.activeSelf);
        // Reading with default -1 tells an unset choice apart from a decline, which stores 0.
        m.OpenGDPRPanel(); gdpr.OnDecline();
        Assert.Equal(0, PlayerPrefs.GetInt("PrivacyPolicyAccepted", -1));
        // Declining closes the panel and shows a toast that clears within 2.1 seconds; accepting
        // stores 1.
        Assert.True(gdpr.ToastMessage.gameObject.activeSelf); Assert.False(m.GDPRPanel.activeSelf);
        Engine.Run(2.1f);
        Assert.False(gdpr.ToastMessage.gameObject.activeSelf);
        m.OpenGDPRPanel(); gdpr.OnAccept();
        Assert.Equal(1, PlayerPrefs.GetInt("PrivacyPolicyAccepted"));
        gdpr.OnPrivacyPolicy();
        Assert.Equal("https://privacy.example/gdpr", Engine.LastOpenedURL);
        // The menu's own policy and rate buttons open separate addresses, the rate one built from
        // Application.identifier.
        m.PrivacyPolicyButtonPressed();
        Assert.Equal("https://privacy.example/policy", Engine.LastOpenedURL);
        m.RateUsButtonPressed();
        Assert.Equal("https://play.google.com/store/apps/details?id=" + Application.identifier, Engine.LastOpenedURL);
    }

    [Fact]
    public void MultiplayerCountsCoinsDownAndLoadsTheMatchWhenOnline()
    {
        PreferenceManager.SetMultiplayerUnlocked(5); PreferenceManager.setIsTutorialLevelsWithBot(2); PreferenceManager.SetCurrentBalance(120);
        Internet(true);
        var m = Menu(); Engine.Frame();
        m.MultiPlayerButtonPressed();
        Assert.True(m.Coins[0].activeSelf);
        Engine.Run(0.5f);
        // Starting at 120, the label half a second in must lie between 71 and 119, so the fee is
        // partway drawn down; a second later the match loads as multiplayer.
        Assert.InRange(int.Parse(m.CoinsValueInMenu.text), 71, 119);
        Engine.Run(1f);
        Assert.Equal(Constant.SCENE.GAME_PLAYEpisode4, Scene());
        Assert.Equal(CentralVariables.gType.multi, CentralVariables.GAME_TYPE);
        Assert.Contains("Design:Menu:Multiplayer:LoadScene", Events());
    }

    [Fact]
    public void MultiplayerSaysInternetNotAvailableWhenTheCheckFails()
    {
        PreferenceManager.SetMultiplayerUnlocked(5); PreferenceManager.setIsTutorialLevelsWithBot(2); PreferenceManager.SetCurrentBalance(120);
        // Internet stays off from the constructor, so after 2.5 seconds the error panel reports no
        // connection.
        var m = Menu(); Engine.Frame();
        m.MultiPlayerButtonPressed();
        Engine.Run(2.5f);
        Assert.True(m.ErrorPanel.activeSelf);
        Assert.Equal("Internet Not Available", m.errorText.text);
        Assert.False(m.waitingBG.activeSelf);
        // The failed check leaves the 120 coins untouched, loads no scene, and a second tap logs a
        // second tap event.
        Assert.Equal("120", m.CoinsValueInMenu.text);
        Assert.Null(Scene());
        m.MultiPlayerButtonPressed();
        Assert.Equal(2, Events().Count(e => e.StartsWith("Design:Menu:Multiplayer:Tap")));
    }

    // Short of coins: locked does nothing; in the tutorials the check runs (the free entry and the offer have their own tests).
    [Theory]
    [InlineData(false, 2, false, null)]
    [InlineData(true, 1, false, "waitingBG")]
    public void MultiplayerShortOfCoinsBranches(bool unlocked, int botMatches, bool video, string opened)
    {
        // Locked multiplayer opens nothing; unlocked with one bot match opens only the waiting
        // background. The video flag would advance 0.1 seconds first so a rewarded video is ready.
        PreferenceManager.SetMultiplayerUnlocked(unlocked ? 5 : 0); PreferenceManager.setIsTutorialLevelsWithBot(botMatches);
        var m = Menu(); Engine.Frame();
        if (video) Engine.Run(0.1f);
        m.MultiPlayerButtonPressed();
        foreach (var g in new[] { m.FreeMultiplayerPopup, m.SpecialOfferPanel, m.waitingBG })
            Assert.Equal(g.name == opened, g.activeSelf);
    }

    [Fact]
    public void FreeEntryVideoStartsTheMatchWithoutFee()
    {
        PreferenceManager.SetMultiplayerUnlocked(5); PreferenceManager.setIsTutorialLevelsWithBot(2);
        // The 0.1 seconds let a video become ready, so the zero-coin player is offered free entry;
        // it loads the match with WatchRewardedVideoToPlay set and the balance still 0.
        var m = Menu(); Engine.Run(0.1f);
        m.MultiPlayerButtonPressed();
        m.FreeMultiplayerPopup.GetComponent<FreeMultiplayerEntryHandler>().FreeMultiplayerEntryPressed();
        Assert.True(m.waitingBG.activeSelf);
        Engine.Frame();
        Assert.Equal(Constant.SCENE.GAME_PLAYEpisode4, Scene());
        Assert.True(CentralVariables.WatchRewardedVideoToPlay);
        Assert.Equal(CentralVariables.gType.multi, CentralVariables.GAME_TYPE);
        Assert.Equal(0, Balance());
    }

    [Fact]
    public void CancelButtonsCloseTheirPopups()
    {
        var m = Menu(); Engine.Frame();
        m.FreeMultiplayerPopup.SetActive(true); m.BuyCoinsPanel.SetActive(true);
        m.FreeMultiplayerPopup.GetComponent<FreeMultiplayerEntryHandler>().ClosePressed();
        // Closing the free-entry popup opens the special offer in its place.
        Assert.False(m.FreeMultiplayerPopup.activeSelf); Assert.True(m.SpecialOfferPanel.activeSelf);
        m.SpecialOfferCancelPressed(); m.NotEnoughCoinsCancelPressed();
        Assert.False(m.SpecialOfferPanel.activeSelf); Assert.False(m.BuyCoinsPanel.activeSelf);
    }

    [Fact]
    public void SavedStateAndPersistentObjectsSurviveSceneLoads()
    {
        // These live outside the menu canvas; Unity's Object converts to false once destroyed, so
        // the check after the load shows all three survived.
        var sound = Obj("SoundManager").AddComponent<SoundManager>();
        var gdpr = Obj("GDPR").AddComponent<GDPROnLoad>();
        var low = Obj("LowMemory").AddComponent<LowMemory>();
        AppStore.ApprovePurchases = true;
        var m = Menu(); Engine.Frame();
        m.Episode4Tap(); Obj("Shop", root).AddComponent<InAppScreenHandler>().onIAP(2); Engine.Frame();
        SceneManager.LoadScene(Constant.SCENE.MAIN_MENU); Engine.Frame();
        Assert.True(sound && gdpr && low);
        m = Menu(); Engine.Frame();
        // The rebuilt menu reads the 1000 bought coins and the paid episode's hidden lock from
        // saved state.
        Assert.Equal("1000", m.CoinsValue.text); Assert.False(m.lockedStateImageEp2.activeSelf);
        // A low-memory event is expected to unload unused assets.
        Engine.RaiseLowMemory();
        Assert.Contains("Resources.UnloadUnusedAssets", Engine.Log);
    }
}
