using UnityEngine;

public class DisableCloset : MonoBehaviour {


    // Use this for initialization
    void Start () {

        // Hides this closet only in level 6, checked once at start.
        if (Constant.CurrLevel == 6)
        {
            this.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}
