/*
 * Looks up the object tagged HUD when it starts and keeps it in HUD.
 */
using UnityEngine;

public class HideBtnBllink : MonoBehaviour {

    GameObject HUD;
    // Use this for initialization
    void Start () {
        // FindGameObjectWithTag returns null if no active object has the HUD tag.
        HUD = GameObject.FindGameObjectWithTag("HUD");
	}
	void OnTriggerEnter(Collider other)
    {
        if(!other.gameObject.CompareTag("Player") && !other.gameObject.CompareTag("PlayerCam"))
        {
           
        }
    }

    void OnTriggerExit(Collider other)
    {
      
    }
}
