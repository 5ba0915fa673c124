using UnityEngine;


public class MagicObjectScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// Only fires if this object has a collider; it only logs.
    /// </summary>
    private void OnMouseDown()
    {
        Debug.Log("Magic Object has been clicked");
    }
}
