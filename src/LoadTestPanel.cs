using UnityEngine;

public class LoadTestPanel : MonoBehaviour
{

	public GameObject panel, canvas;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

	/// <summary>
	/// Each call creates another copy with no parent transform.
	/// </summary>
	public void InstantaitePanel()
	{
		Instantiate (panel);
	}
}
