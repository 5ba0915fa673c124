/*
 * Runs the settings privacy-consent panel. Showing the panel logs an event, and the policy button
 * opens the URL set in the inspector. Accept and decline each log an event, store the choice, show
 * the toast and close the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GDPRInMenu : MonoBehaviour
{
	public GameObject GDPR_Panel;

    public string privacyPolicyURL;

    public Text ToastMessage;



    private void OnEnable()
    {
        Constant.LogDesignEvent("Menu:Settings:GDPRPanel:Show");
    }
    void Start ()
    {
		
	}

    public void OnPrivacyPolicy()
    {
        Constant.LogDesignEvent("Menu:Settings:GDPRPanel:PrivacyPolicy");
        Application.OpenURL (privacyPolicyURL);
	}

    public void OnAccept()
    {
        Constant.LogDesignEvent("Menu:Settings:GDPRPanel:Accept");
        // The choice is stored as 1 for accepted; decline stores 0.
        PreferenceManager.SetIsPrivacyPolicyAccepted(1);
        ToastMessage.gameObject.SetActive(true);
        GDPR_Panel.SetActive(false);
    }

    public void OnDecline()
    {
        Constant.LogDesignEvent("Menu:Settings:GDPRPanel:Decline");
        PreferenceManager.SetIsPrivacyPolicyAccepted(0);
        ToastMessage.gameObject.SetActive(true);
        GDPR_Panel.SetActive(false);
    }
}
