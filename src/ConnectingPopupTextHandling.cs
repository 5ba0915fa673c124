/*
 * Drives the multiplayer matchmaking popup. Each time the popup is enabled it starts a 30-second
 * search timer that cycles status texts. If no match stops that timer in time, it closes the
 * Photon room and starts the game through GameManagerMultiplayer. MatchFound stops the search,
 * charges the entry fee when the conditions hold, and plays a versus screen with a countdown
 * before handing off to MultiplayerUIController. Retry reconnects and restarts the search; Cancel
 * drops the connection and loads the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ConnectingPopupTextHandling : MonoBehaviour
{
    public Text MessageText;
    public string[] texts;
    public Text mtimerText;
    public Text startingTimerText;
    int mTimer;
    public MultiplayerUIController multiplayerUIController;

    public GameObject title, myImage, OtherImage, myImageSpinner, otherImageSpinner;
    public GameObject startingInText, StartingCounter, YouText, OtherText, middleCounter, VSText, loadingTextPlayer, LoadingTextOpponent;

    public Sprite NoMatchFindSprite, theifSprite, neighbourSprite, RetryPaneltitle, currentTitleSprite;
    public Transform myImageReferencePosition, otherImageReferencePosition;
    int i = 0;
    public GameManagerMultiplayer mGameManagerMultiplayer;
    [SerializeField]
    public GameObject RetryPanel;



    void Start()
    {
    }

    void Update()
    {

    }
    private void OnEnable()
    {
        StartConnecting();
    }
    public void StartConnecting()
    {
        // A value of 0 logs the first tutorial start and 1 logs the second; any other value logs
        // nothing.
        if (PreferenceManager.getIsTutorialLevelsWithBot() == 0)
        { Constant.LogDesignEvent("Multiplayer:Tutorial1:Start"); }
        else if (PreferenceManager.getIsTutorialLevelsWithBot() == 1)
        { Constant.LogDesignEvent("Multiplayer:Tutorial2:Start"); }


        CentralVariables.Tutorial_Step = CentralVariables.MP_TS.ReachRoom;

        title.GetComponent<Image>().sprite = currentTitleSprite;
        RetryPanel.SetActive(false);
        // Resetting the text index and timer makes a retry show the status texts from the first
        // one again.
        i = 0;
        mTimer = 0;
        // The timer is started by its name string, so StopCoroutine with the same string can stop
        // it; this also prevents two copies running after a retry.
        StopCoroutine("TimerForConnectingPopUp");
        StartCoroutine("TimerForConnectingPopUp");
    }
    IEnumerator TimerForConnectingPopUp()
    {
        while (mTimer < 30)
        {
            // Checked at mTimer 0, 3, …, 27, so at most ten texts are shown and any entries past
            // the tenth are never used.
            if (mTimer % 3 == 0)
            {
                if (i < texts.Length)
                    MessageText.text = texts[i++];
            }

            yield return new WaitForSeconds(1);
            mTimer++;
            mtimerText.text = (mTimer.ToString());
        }

        if (mTimer >= 30)
        {
            // Reached after 30 one-second ticks unless MatchFound stopped the coroutine first.
            Constant.LogDesignEvent("Multiplayer:Connect:MatchNotFound");
            PhotonConnectionManager.instance.CloseRoom();
            mGameManagerMultiplayer.StartGame(true);
        }
    }
    public void MatchFound()
    {

        // Stopping the search first keeps the no-match branch from firing after a match.
        StopCoroutine("TimerForConnectingPopUp");

        Constant.LogDesignEvent("Multiplayer:MatchFound:" + CentralVariables.GAME_MODE);
        // The fee applies only when the player did not watch a rewarded video and the tutorial
        // value is above 1, past the two values that log tutorial starts.
        if (!CentralVariables.WatchRewardedVideoToPlay && PreferenceManager.getIsTutorialLevelsWithBot() > 1)
        {
            PreferenceManager.SetCurrentBalance(PreferenceManager.currentBalance - 50);
            Constant.LogResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Sink, "Coins", 50f, @"MultiplayerFees", "MultiplayerFees");
            // If the flag is set, the fee is logged as paid from free coins and the flag is
            // cleared.
            if (PreferenceManager.getFreeCoinsReceived())
            {
                Constant.LogDesignEvent("Menu:Multiplayer:FeeFromFreeCoins");
                PreferenceManager.setFreeCoinsReceived(0);
            }
            else
            {
                Constant.LogDesignEvent("Menu:Multiplayer:FeeDeducted");
            }
        }

        // Cleared here so a watched video waives the fee for one match only.
        CentralVariables.WatchRewardedVideoToPlay = false;

        StartCoroutine(TimerForPopUp());
    }
    IEnumerator TimerForPopUp()
    {
        // Switches the view from the loading state to the versus layout, with both avatars placed
        // at their reference positions.
        loadingTextPlayer.SetActive(false);
        LoadingTextOpponent.SetActive(false);

        myImage.transform.position = myImageReferencePosition.transform.position;
        OtherImage.transform.position = otherImageReferencePosition.transform.position;
        myImage.GetComponent<ImageAnimation>().enabled = true;
        OtherImage.GetComponent<ImageAnimation>().enabled = true;

        myImageSpinner.SetActive(false);
        otherImageSpinner.SetActive(false);
        middleCounter.SetActive(false);

        startingInText.SetActive(true);
        StartingCounter.SetActive(true);
        YouText.SetActive(true);
        OtherText.SetActive(true);


        // The game mode decides which side shows the thief sprite; any other mode leaves both
        // sprites unchanged.
        if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Theif)
        {
            myImage.GetComponent<Image>().sprite = theifSprite;
            OtherImage.GetComponent<Image>().sprite = neighbourSprite;
        }
        else if (CentralVariables.GAME_MODE == CentralVariables.MP_MODE.Neighbor)
        {
            myImage.GetComponent<Image>().sprite = neighbourSprite;
            OtherImage.GetComponent<Image>().sprite = theifSprite;
        }



        // VS appears at 2.5 times its size and, after 0.5 s, springs back to normal size over 0.8
        // s.
        VSText.transform.localScale = new Vector3(2.5f, 2.5f, 1f);
        VSText.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(VSText, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.8f, "easetype", iTween.EaseType.easeOutElastic));
        // Shows 4, 3, 2, 1, 0 one second apart, so the game mode popup opens about 5.5 s after the
        // match is found.
        int timer = 5;
        while (timer > 0)
        {
            yield return new WaitForSeconds(1f);
            timer--;
            startingTimerText.text = timer.ToString();

        }

        multiplayerUIController.ShowGameModePopup();
    }
    public void RetryBtnPressed()
    {
        Constant.LogDesignEvent("Multiplayer:Connect:Retry");
        // Reconnects first, then restarts the search timer and the status texts.
        multiplayerUIController.Connect();
        StartConnecting();
    }
    public void CancelBtnPressed()
    {
        Constant.LogDesignEvent("Multiplayer:Connect:Cancel");
        // Closes the Photon connection before returning to the main menu.
        PhotonConnectionManager.instance.DisableConnection();
        SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
    }

}
