/*
 * Runs the level-fail panel. When enabled, it shows the free-coin button in episodes 1 to 4 if a
 * rewarded ad is ready, shows cross-promotions, silences the enemy's AudioSource in episode 3 and
 * hides the hint bar. Home and retry show an ad and the wait overlay, then load a scene after two
 * seconds. Relife resumes the current level without loading a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelFail : MonoBehaviour
{
    public GameObject waitBG;
    public GameObject FreeCoinButton;

    void Start()
    {
    }

    private void OnEnable()
    {
        Invoke("DisableAudios", 5);

        if (Constant.CurrEP == 1 || Constant.CurrEP == 2 ||Constant.CurrEP == 3 || Constant.CurrEP == 4)
        {
                if (SingeltonBase<TapdaqManager>.Instance.IsRewardedAdReady())
                    FreeCoinButton.SetActive(true);
        }

        FindObjectOfType<TapdaqHandler>().ShowPHCrossPromotion(Constant.CurrLevel);
        FindObjectOfType<TapdaqHandler>().ShowCrossPromotion(Constant.CurrLevel);

        if (Constant.CurrEP == 3)
        {
            // Only the first object tagged as the enemy is found, and only its AudioSource
            // component is disabled.
            GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<AudioSource>().enabled = false;
        }
        GameObject.FindGameObjectWithTag("Hint").GetComponent<HintManager>().HideHintBar();
    }


    public void DisableAudios()
    {
    }
    // Update is called once per frame
    void Update()
    {

    }

   
    public void OnHomePressed()
    {
        if (FindObjectOfType<TapdaqHandler>())
        {
            FindObjectOfType<TapdaqHandler>().showAd();
        }
        waitBG.SetActive(true);
        FindObjectOfType<TapdaqHandler>().CloseMenuAd();

        Invoke("LoadMenu", 2);
    }

    public void OnRetryPressed()
    {
        if (FindObjectOfType<TapdaqHandler>())
        {
            FindObjectOfType<TapdaqHandler>().showAd();
        }

        waitBG.SetActive(true);
        FindObjectOfType<TapdaqHandler>().CloseMenuAd();
        // The scene to reload is chosen by the active scene's name. If no name matches, no load
        // is scheduled.
        if(SceneManager.GetActiveScene().name == Constant.SCENE.GAME_PLAYEpisode4)
        {
            Invoke("Blocky", 2);
        }
        else if (SceneManager.GetActiveScene().name == Constant.SCENE.GAME_PLAY_SCIENTIST)
        {
            Invoke("LoadScientistGamePlay", 2);
        }
        else if (SceneManager.GetActiveScene().name == Constant.SCENE.GamePlayEpisode3)
        {
            Invoke("LoadEpisode3GamePlay", 2);
        }
    }
    /// <summary>
    /// Brings the enemy back through RespawnNeighbour, turns the HUD controls back on, and hides
    /// this panel so play continues in the same scene.
    /// </summary>
    public void OnRelifePressed()
    {
        FindObjectOfType<TapdaqHandler>().CloseMenuAd();
        GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<NeighbourController>().RespawnNeighbour();
        GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>().EnableControls();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Loads the same scene as LoadGamePlay. OnRetryPressed schedules this one for the episode 4
    /// scene.
    /// </summary>
    void Blocky()
    {
        AudioListener.pause = false;
        SceneManager.LoadScene(Constant.SCENE.GAME_PLAYEpisode4);
    }
    void LoadEpisode3GamePlay()
    {
        AudioListener.pause = false;
        SceneManager.LoadScene(Constant.SCENE.GamePlayEpisode3);
    }
    void LoadGamePlay()
    {
        AudioListener.pause = false;
        SceneManager.LoadScene(Constant.SCENE.GAME_PLAYEpisode4);
    }

    void LoadScientistGamePlay()
    {      
        SceneManager.LoadScene(Constant.SCENE.GAME_PLAY_SCIENTIST);
    }
    void LoadMenu()
    {
        AudioListener.pause = false;
        SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
    }

}
