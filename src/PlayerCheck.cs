/*
 * Shows a hide button while the player is inside a hide-tagged trigger and hands the hiding spot
 * to the GameManager on entry. The tutorial panel methods pause or resume the game through the
 * time scale.
 */
using UnityEngine;
using DarkArtsStudios.ScreenshotCreator;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerCheck : MonoBehaviour
{
    private bool hideCheck;

    public GameObject hideBtn;
    public Transform hidePos;
    public GameObject TutorialPanel;
    private bool checker;
    // Use this for initialization
    void Start()
    {
        hideBtn.SetActive(false);
        hideCheck = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.HIDE_COl)
        {
            hideBtn.SetActive(true);
            // The GameManager is looked up by the "Manager" tag on each entry, and the spot passed
            // is hidePos rather than the player's own position.
            GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>().GetPosition(hidePos.position);
            Debug.Log("Hiding position is " + hidePos.position);
        }

    }

    private void HideTutorialExit()
    {
        HideTutorialPanel();

    }
    

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.HIDE_COl)
        {
            hideBtn.SetActive(false);
        }
    }

    private void ShowTutorialPanel()
    {
        // A time scale of zero freezes time-based updates while the panel is up; HideTutorialPanel
        // sets it back to 1.
        Time.timeScale = 0;
        this.TutorialPanel.SetActive(true);
    }

    public void HideTutorialPanel()
    {
        Time.timeScale = 1;
        this.TutorialPanel.SetActive(false);
    }
}
