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
	/// Each call adds another copy of the panel under the canvas.
	/// </summary>
	public void InstantaitePanel()
	{
		Instantiate (panel, canvas.transform);
	}
}
