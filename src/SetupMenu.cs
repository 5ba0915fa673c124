/*
 * Logs a fixed debug message from callGetCampaignById; the offers fields are only declared.
 */
using UnityEngine;

public class SetupMenu : MonoBehaviour {
    public GameObject offersPanel;
    OffersPanel OffersPanelRefernce;
	// Use this for initialization
	void Start () {
	
	}
	
    void callGetCampaignById()
    {
        Debug.Log("Call the Object");
    }
}
