using UnityEngine;
using UnityEngine.SceneManagement;

public class GDPROnLoad : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        // Survives scene loads instead of being destroyed with its scene.
        DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
