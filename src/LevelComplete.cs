/*
 * Runs the level-complete panel. When the panel is enabled it advances the saved unlock progress,
 * grants and animates a 20-coin reward when the saved current level is at or above the level just
 * played, saves the next level, and shows cross-promotions. Each button shows an ad and a wait
 * overlay, then loads a scene two seconds later through Invoke. Progress passes between scenes
 * through the static Constant fields and PreferenceManager.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelComplete : MonoBehaviour
{
    public GameObject waitBG;

    public GameObject rateUs;
    public GameObject FreeCoinButton;
    public Text rewardTxt;
    
    bool loadLevel = false;

    void OnEnable()
    {
        GameObject.FindGameObjectWithTag("Hint").GetComponent<HintManager>().HideHintBar();
        
        if(SingeltonBase<TapdaqManager>.Instance.IsRewardedAdReady())
            FreeCoinButton.SetActive(true);
        
        // The unlock index only grows when the finished level is at or past it. With a saved index
        // of 5, finishing level 5 saves 6, while replaying level 3 leaves 5 in place.
        Constant.levelValue = PreferenceManager.getLevelLockingIndex();
        if (Constant.CurrLevel >= Constant.levelValue) {
            Constant.levelValue += 1;
            PreferenceManager.setLevelLockingIndex(Constant.levelValue);
        }
        // Once the saved index is past 4, the current levelValue is passed to the multiplayer
        // unlock on every completion.
        if (PreferenceManager.getLevelLockingIndex() > 4)
        {
            PreferenceManager.SetMultiplayerUnlocked(Constant.levelValue);
        }
        if (GameObject.FindGameObjectWithTag("EnabledImg"))
        {
            GameObject.FindGameObjectWithTag("EnabledImg").SetActive(false);
        }
        if (PreferenceManager.getKeyTutorialValue() == 0)
        {
            PreferenceManager.setKeyTutorialValue(1);
        }


        // This check runs before setCurrentLevel below changes the saved level. With a saved level
        // of 3 and CurrLevel 3, the reward is paid and the saved level becomes 4.
        if (PreferenceManager.getCurrentLevel() >= Constant.CurrLevel)
        {
             int reward = 20;
             StartCoroutine(rewardCouroutine(reward));
             // The balance is saved at once, so the coroutine only animates the text.
             PreferenceManager.SetCurrentBalance(reward + PreferenceManager.currentBalance);
             Constant.LogResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "Coins", reward, "LevelComplete", "LevelComplete");
        }

        PreferenceManager.setCurrentLevel(Constant.CurrLevel + 1);
        
        FindObjectOfType<TapdaqHandler>().ShowCrossPromotion(Constant.CurrLevel);
        FindObjectOfType<TapdaqHandler>().ShowPHCrossPromotion(Constant.CurrLevel);
    }

    /// <summary>
    /// Counts up by 3, one step per frame, through 0, 3, … 18 for a reward of 20. Because the step
    /// skips 20, the last line writes the exact reward.
    /// </summary>
    IEnumerator rewardCouroutine(int reward)
    {
        for (int i = 0; i <= reward; i += 3)
        {
            rewardTxt.text = i.ToString();
            yield return new WaitForEndOfFrame();
        }
        rewardTxt.text = reward.ToString();

    }

    /// <summary>
    /// The overlay covers the two seconds before LoadMenu runs.
    /// </summary>
    public void OnHomePressed()
    {
        if (FindObjectOfType<TapdaqHandler>())
        {
            FindObjectOfType<TapdaqHandler>().showAd();
        }
        waitBG.SetActive(true);
        FindObjectOfType<TapdaqHandler>().CloseMenuAd();
        Constant.Count = 1;
        Invoke("LoadMenu", 2);
    }


    public void OnNextPressed()
    {
        FindObjectOfType<TapdaqHandler>().CloseMenuAd();
        
        if (FindObjectOfType<TapdaqHandler>())
        {
            FindObjectOfType<TapdaqHandler>().showAd();
        }
        // Invoke runs on scaled time, so a time scale of zero would hold back the delayed load.
        Time.timeScale = 1;

        waitBG.SetActive(true);
        Constant.Count = 1;
        Constant.CurrLevel++;
        // Episode 3 has its own gameplay scene. Every other episode loads the episode 4 scene.
        if(Constant.CurrEP == 3)
        {
            Invoke("LoadEpisode3GamePlay", 2);
        }
        else
        {
            Invoke("LoadGamePlay", 2);
        }        
    }

    void LoadGamePlay()
    {
        // AudioListener.pause is static and carries across scene loads, so it is cleared before
        // loading.
        AudioListener.pause = false;
        SceneManager.LoadScene(Constant.SCENE.GAME_PLAYEpisode4);
    }

    void LoadEpisode3GamePlay()
    {
        AudioListener.pause = false;
        SceneManager.LoadScene(Constant.SCENE.GamePlayEpisode3);
    }
    void LoadMenu()
    {
        AudioListener.pause = false;
        SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
    }

    public void OnRetryPressed()
    {
        AudioListener.pause = false;

        if (FindObjectOfType<TapdaqHandler>())
        {
            FindObjectOfType<TapdaqHandler>().showAd();
        }
        
        FindObjectOfType<TapdaqHandler>().CloseMenuAd();

        waitBG.SetActive(true);
        // CurrLevel is not incremented here, so the same level is replayed, taken from
        // LevelSpawner.currentLevel.
        Constant.ReplayLevel = LevelSpawner.currentLevel;
        if(Constant.CurrEP == 3)
        {
            Invoke("LoadEpisode3GamePlay", 2);
        }
        else
        {
            Invoke("LoadGamePlay", 2);
        }
    }
}
