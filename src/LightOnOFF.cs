/*
 * A light switch that hands itself to the HUD while the player is inside its trigger, so the HUD
 * can show a button for it. LightOnOff toggles both point lights and tweens the panel.
 */
using UnityEngine;

public class LightOnOFF : MonoBehaviour
{
    private HUD mHud;

	public GameObject pointLight, pointLight2;
	public GameObject panel;

	public bool isOn;
    // Use this for initialization
    void Start ()
    {
        // The trigger handlers rely on this lookup, so an object tagged HUD with a HUD component
        // must exist when Start runs.
        mHud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            mHud.ShowLightOnOffButton(this);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            mHud.HideLightOnOffButton(this);
        }
    }

    public void LightOnOff()
	{
		if (!isOn) 
		{
			pointLight.SetActive (true);
			pointLight2.SetActive (true);
			isOn = true;

			// A local X rotation of -38 marks on and 30 marks off, each reached over one second.
			iTween.RotateTo(panel, iTween.Hash("rotation", new Vector3 (-38,0,0),"time", 1f,"islocal", true));
		} 
		else 
		{
			pointLight.SetActive (false);
			pointLight2.SetActive (false);
			isOn = false;
            iTween.RotateTo(panel, iTween.Hash("rotation", new Vector3 (30,0,0),"time", 1f,"islocal", true));
		}
	}
}
