/*
 * Opening the freezer hides its interaction UI. Over one second it rotates the door to -90 degrees
 * on local X and moves the pictures to local height 1.6. Five seconds after the open starts, it
 * shows the level win.
 */
using UnityEngine;

public class FreezerScript : Interactable
{

	public GameObject pics;
	public GameObject door;


	// Start is called before the first frame update
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag(Constant.TAG.MANAGER).GetComponent<GameManager>();
		mHud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();

	}

	public override void onCollection()
	{
		interactionBtn.SetActive(false);
		if (collectCanvas != null)
		{
			collectCanvas.SetActive(false);
		}

		showPics();
	}

	public void showPics()
	{

		iTween.RotateTo(door, iTween.Hash("rotation", new Vector3(-90, 0, 0), "time", 1f, "islocal", true));
		iTween.MoveTo(pics, iTween.Hash("position", new Vector3(0, 1.6f, 0), "time", 1f, "islocal", true));
		Invoke("LevelComplete", 5f);
	}

	private void LevelComplete()
	{
		mHud.ShowLevelWin();

	}
}
