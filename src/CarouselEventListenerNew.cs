/*
 * Drives a four-slot episode carousel. Start records each episode object's local position, scale
 * and overlay alpha as four slots, and the offset i decides which slot each episode occupies.
 * move() tweens every episode to its slot with iTween and fades the overlays by coroutine.
 * Horizontal mouse swipes and the per-sprite tap handlers change i and call move(); a tap in a
 * selecting position stores the episode through PreferenceManager, notifies the menu and moves the
 * highlight.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CarouselEventListenerNew : MonoBehaviour
{
	public GameObject episode1;
	public GameObject episode2;
	public GameObject episode3;
	public GameObject episode4;
	public Image episode1Overlay;
	public Image episode2Overlay;
	public Image episode3Overlay;
	public Image episode4Overlay;

	/// <summary>
	/// Selection highlights indexed 0–3; setSelectedEpisode enables at most one.
	/// </summary>
	public Image[] episodeSelectedOverlay;
	/// <summary>
	/// Read only in the design-event name logged by ChecktThePositionSprite1.
	/// </summary>
	public int currentEpisode=1;


	private bool firstTime;
	public MainMenu menu;
	private float startPos;

	public float speed;
	public float speedForAlpha;

	/// <summary>
	/// Carousel offset in 0–3: episode k (1-based) goes to recorded slot (i + k − 1) % 4. E.g. i =
	/// 1 puts episode1 at episode2's start position and episode4 at episode1's.
	/// </summary>
	public int i;

	/// <summary>
	/// Rows are slots captured in Start, columns x, y, z.
	/// </summary>
	private  float[,] arrayPos;
	private  float[,] arrayScale;
	/// <summary>
	/// Per-slot target alpha, taken from the overlays' starting colours.
	/// </summary>
	private  float[] arrayColorAlpha;

	void Start(){


		//arrays
		arrayPos = new float[4, 3] { {episode1.transform.localPosition.x,episode1.transform.localPosition.y,episode1.transform.localPosition.z},
			{episode2.transform.localPosition.x,episode2.transform.localPosition.y,episode2.transform.localPosition.z},
			{episode3.transform.localPosition.x,episode3.transform.localPosition.y,episode3.transform.localPosition.z},
			{episode4.transform.localPosition.x,episode4.transform.localPosition.y,episode4.transform.localPosition.z}};
		
		arrayScale = new float[4, 3] { {episode1.transform.localScale.x,episode1.transform.localScale.y,episode1.transform.localScale.z},
			{episode2.transform.localScale.x,episode2.transform.localScale.y,episode2.transform.localScale.z},
			{episode3.transform.localScale.x,episode3.transform.localScale.y,episode3.transform.localScale.z},
			{episode4.transform.localScale.x,episode4.transform.localScale.y,episode4.transform.localScale.z}};
		
		arrayColorAlpha = new float[4]{episode1Overlay.color.a,
			episode2Overlay.color.a,
			episode3Overlay.color.a,
			episode4Overlay.color.a};
		
			// Episode N stored as last played gives offset N − 1; move() needs the result in 0–3.
			i = (PreferenceManager.getLastPlayedEP()-1);

		setSelectedEpisode(i);
			

		// One-second tweens from here on, replacing any inspector value for every later move.
		speed = 1;
		move ();
	}
	/// <summary>
	/// Needs at least four highlights; a value outside 0–3 lights none.
	/// </summary>
	private void setSelectedEpisode(int pSelectedEP){
		for(int j=0;j<4;j++){
			episodeSelectedOverlay [j].enabled =(j == pSelectedEP);
		}
	}

	void Update(){
		// The swipe is measured in screen pixels from press to release; e.g. press at x = 300 and
		// release at 450 gives 150 and slides left, while drags within ±100 do nothing.
		if (Input.GetMouseButtonDown (0)) {
			startPos = Input.mousePosition.x;
		} 
		else if (Input.GetMouseButtonUp (0)) {
			float endPos = Input.mousePosition.x - startPos;
			if (endPos > 100) {
				SlideLeft();
			} else if (endPos < -100) {
				SlideRight();
			}
		}
	}

	void move()
	{
		// Each episode's slot is one further than the previous one's, wrapped with % 4.
		iTween.MoveTo (episode1, iTween.Hash ("position", new Vector3 (arrayPos[i,0],arrayPos[i,1],arrayPos[i,2]), "islocal", true, "time", speed));
		iTween.MoveTo (episode2, iTween.Hash ("position", new Vector3 (arrayPos[(i+1)%4,0],arrayPos[(i+1)%4,1],arrayPos[(i+1)%4,2]), "islocal", true, "time", speed));
		iTween.MoveTo (episode3, iTween.Hash ("position", new Vector3 (arrayPos[(i+2)%4,0],arrayPos[(i+2)%4,1],arrayPos[(i+2)%4,2]), "islocal", true, "time", speed));
		iTween.MoveTo (episode4, iTween.Hash ("position", new Vector3 (arrayPos[(i+3)%4,0],arrayPos[(i+3)%4,1],arrayPos[(i+3)%4,2]), "islocal", true, "time", speed));




		iTween.ScaleTo (episode1, iTween.Hash ("scale", new Vector3 (arrayScale[i,0],arrayScale[i,1],arrayScale[i,2]), "islocal", true, "time", speed));
		iTween.ScaleTo (episode2, iTween.Hash ("scale", new Vector3 (arrayScale[(i+1)%4,0],arrayScale[(i+1)%4,1],arrayScale[(i+1)%4,2]), "islocal", true, "time", speed));
		iTween.ScaleTo (episode3, iTween.Hash ("scale", new Vector3 (arrayScale[(i+2)%4,0],arrayScale[(i+2)%4,1],arrayScale[(i+2)%4,2]), "islocal", true, "time", speed));
		iTween.ScaleTo (episode4, iTween.Hash ("scale", new Vector3 (arrayScale[(i+3)%4,0],arrayScale[(i+3)%4,1],arrayScale[(i+3)%4,2]), "islocal", true, "time", speed));

		// Cancels running fades so two fades never lerp the same overlay at once.
		this.StopAllCoroutines ();

		// Fades begin from each overlay's current alpha, so an interrupted fade carries on from
		// where it stopped.
		StartCoroutine (colorTween (episode1Overlay, episode1Overlay.color.a, arrayColorAlpha[i]));
		StartCoroutine (colorTween (episode2Overlay, episode2Overlay.color.a, arrayColorAlpha[(i+1)%4]));
		StartCoroutine (colorTween (episode3Overlay, episode3Overlay.color.a, arrayColorAlpha[(i+2)%4]));
		StartCoroutine (colorTween (episode4Overlay, episode4Overlay.color.a, arrayColorAlpha[(i+3)%4]));

		

	}

	/// <summary>
	/// Moves alpha a frame-scaled fraction toward endValue and stops within 0.02, leaving the last
	/// eased value. E.g. 1 → 0 with speedForAlpha 5 at 60 fps: t ≈ 0.083, first frame gives 0.917.
	/// With speedForAlpha 0 it never converges until stopped.
	/// </summary>
	IEnumerator colorTween (Image img, float startValue, float endValue)
	{
		Color tempColor = img.color;
		while(Mathf.Abs(tempColor.a - endValue) > 0.02)
		{
			tempColor.a = Mathf.Lerp (tempColor.a, endValue, Time.deltaTime * speedForAlpha);
			img.color = tempColor;
			yield return new WaitForEndOfFrame ();
		}
	}

	public void SlideLeft()
	{
		Debug.Log ("slide left");
		// Wraps 3 → 4 back to 0.
		i++;
		if (i % 4 == 0) {
			i = 0;
		}
		move ();
	}

	public void SlideRight()
	{
		Debug.Log ("slide right");

		// Wraps 0 → −1 back to 3.
		i--;
		if(i == -1)
		{
			i = 3;
		}
		move ();
	}

	/// <summary>
	/// Selects episode 1 when i is 0 or 1; otherwise one slide moves into those positions (3 → 0, 2
	/// → 1).
	/// </summary>
	public void ChecktThePositionSprite1()
	{		Debug.Log (" check postion 1 "+i);

		if (i == 0 || i == 1) {

			Constant.CurrEP = 1;
			PreferenceManager.setLastPlayedEP(1);
			Constant.LogDesignEvent("EpisodeSelectionMenu:Episode"+currentEpisode+":Selected");
			menu.Episode1Tap ();
			// Reads the stored value back, so saving 1 lights highlight 0.
			setSelectedEpisode(PreferenceManager.getLastPlayedEP()-1);
		} 
		else if (i == 3) {
			SlideLeft ();
		} else if (i == 2) {
			SlideRight ();
		}


	}
	/// <summary>
	/// When i is 0 or 3 stores 4 and calls Episode4Tap; otherwise slides 2 → 3 or 1 → 0.
	/// </summary>
	public void ChecktThePositionSprite2()
	{
		if (i == 0 || i == 3) {
			
			PreferenceManager.setLastPlayedEP(4);
			menu.Episode4Tap ();
			setSelectedEpisode(PreferenceManager.getLastPlayedEP()-1);
		} 
		else if (i == 2) {
			SlideLeft ();
		} else if (i == 1) {
			SlideRight ();
		}
	}
	/// <summary>
	/// When i is 3 or 2 stores 3 and calls Episode2Tap; otherwise slides 0 → 3 or 1 → 2.
	/// </summary>
	public void ChecktThePositionSprite3()
	{		Debug.Log (" check postion 3 "+i);
		if (i == 3 || i == 2) {

			PreferenceManager.setLastPlayedEP(3);
			menu.Episode2Tap ();
			setSelectedEpisode(PreferenceManager.getLastPlayedEP()-1);
		} 
		else if (i == 0) {
			SlideRight ();
		} else if (i == 1) {
			SlideLeft ();
		}
	}
	/// <summary>
	/// When i is 2 or 1 stores 2 and calls Episode3Tap; otherwise slides 0 → 1 or 3 → 2.
	/// </summary>
	public void ChecktThePositionSprite4()
	{		Debug.Log (" check postion 4 "+i);
		if (i == 2 || i == 1) {

			PreferenceManager.setLastPlayedEP(2);
			menu.Episode3Tap ();
			setSelectedEpisode(PreferenceManager.getLastPlayedEP()-1);
		} 
		else if (i == 0) {
			SlideLeft ();
		} else if (i == 3) {
			SlideRight ();
		}
	}
	public void RotateToEpisode2(){

		// Runs on the menu, since each slide's move() stops every coroutine of the carousel.
		menu.StartCoroutine (rotateToEpisode2 ());

	}
	 /// <summary>
	 /// Slides every 0.2 s until i is 3: from 0 a single right slide, from 1 or 2 left slides (1 →
	 /// 2 → 3). With speed 1, each step starts before the previous tween ends.
	 /// </summary>
	 IEnumerator rotateToEpisode2(){
		while (i != 3) {
			if(i==0)
				SlideRight();
			else	
				SlideLeft();
			yield return new WaitForSeconds(0.2f);
		}
	}
}
