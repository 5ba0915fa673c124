/*
 * Lives across scene loads and unloads unused assets whenever the application reports low memory.
 */
using UnityEngine;

public class LowMemory : MonoBehaviour
{


	// Use this for initialization
	void Start ()
    {
        DontDestroyOnLoad(gameObject);
        Application.lowMemory += OnLowMemory;
    }


    void OnLowMemory()
    {
        Resources.UnloadUnusedAssets();
    }
}
