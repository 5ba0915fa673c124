using UnityEngine;

public class DisableDoorMat : MonoBehaviour {

    public GameObject DoorMat;
    // Use this for initialization
    void Start () {
        // Hides this object only in level 8, checked once at start.
        if (Constant.CurrLevel == 8)
        {
            this.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}
