/*
 * Pauses game time while the panel is enabled and resumes normal speed when it is disabled.
 */
using UnityEngine;

public class TutorialPanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	void OnEnable()
    {
        Time.timeScale = 0.0f;       
    }

    void OnDisable()
    {
        Time.timeScale = 1.0f;
    }
    void Update () {
	
	}
}
