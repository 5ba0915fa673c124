using UnityEngine;

public class TapdaqCaller : MonoBehaviour
{
	private TapdaqManager tapdaqManager;

	public delegate int GetCurrentLevel ();

	private GetCurrentLevel CurrentLevel;

	private int currLevel;

	public string TagForLevelDivisibleBy2 = "category";

	public string TagForNotLevelDivisibleBy2 = "overall";

	// Use this for initialization
	void Start () {
		 tapdaqManager = FindObjectOfType<TapdaqManager> ();
		// Each TapdaqCaller that starts raises the shared playIteration by one.
		Constant.playIteration++;
	}

	// Update is called once per frame
	void Update () {
		
	}
}
