/*
 * Finds the scene's TapdaqManager at start and, if a level-provider delegate is set, caches the
 * current level once.
 */
using UnityEngine;

public class ShowTapdaq : MonoBehaviour
{
	private TapdaqManager tapdaqManager;

	public delegate int GetCurrentLevel ();

	private GetCurrentLevel CurrentLevel;

	private int currLevel;

	public string TagForLevelDivisibleBy6 = "overall";

	public string TagForLevelDivisibleBy3 = "category";

	// Use this for initialization
	void Start () {
		tapdaqManager = FindObjectOfType<TapdaqManager> ();

		// Guarded because invoking a null delegate would throw.
		if (CurrentLevel != null) {
			currLevel = CurrentLevel ();
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

    	private void PHGone(){
    		Debug.Log("TAPDAQ:PHGONE");
    	}
}
