using UnityEngine;

public class DisableFreezer : MonoBehaviour {

    // Use this for initialization
    void Start () {

        // Hides this freezer only in level 10, checked once at start.
        if (Constant.CurrLevel == 10)
        {
            this.gameObject.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
