using UnityEngine;

public class DisablePicture : MonoBehaviour {


    // Use this for initialization
    void Start () {
	     // Without braces only the SetActive call depends on level 9.
	     if(Constant.CurrLevel==9)
        this.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
