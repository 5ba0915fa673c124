/*
 * A collectable light switch. Its interaction button shows while the player camera is inside the
 * trigger, and lightOnOff toggles the lights and tweens the panel.
 */
using UnityEngine;

public class LightInteraction : Collectable
{
	public GameObject lights;
	public GameObject panel;

	public GameObject interactionBtn;

	public bool isOn;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Collecting it only hides the button and leaves the lights as they are.
	/// </summary>
	public override void onCollection()
	{
		interactionBtn.SetActive (false);
	}

	public void lightOnOff()
	{
		if (!isOn) 
		{
			lights.SetActive (true);
			isOn = true;

			// On means a local X rotation of -38 degrees and off means 30; each tween takes one
			// second.
			iTween.RotateTo(panel, iTween.Hash("rotation", new Vector3 (-38,0,0),"time", 1f,"islocal", true));
		} 
		else 
		{
			lights.SetActive (false);
			isOn = false;
			iTween.RotateTo(panel, iTween.Hash("rotation", new Vector3 (30,0,0),"time", 1f,"islocal", true));
		}
	}



	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM) 
		{
			interactionBtn.SetActive (true);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM) 
		{
			interactionBtn.SetActive (false);
		}
	}
}
