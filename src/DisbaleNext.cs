/*
 * At Start, for four level and episode pairs, hides this object and moves the home and replay
 * buttons onto the Home and Reply anchors.
 */
using UnityEngine;

public class DisbaleNext : MonoBehaviour {

    public GameObject HomeButton;
    public GameObject ReplyButton;

    public Transform Home;
    public Transform Reply;
    // Use this for initialization
    void Start () {

        // Both values must match, e.g. level 10 with episode 1 or 3; any other combination changes
        // nothing.
        if ((Constant.CurrLevel == 10 && Constant.CurrEP == 1) || (Constant.CurrLevel == 10 && Constant.CurrEP ==3)
            || (Constant.CurrLevel == 5 && Constant.CurrEP == 2) || (Constant.CurrLevel == 8 && Constant.CurrEP == 4) )
        {
            this.gameObject.SetActive(false);
            HomeButton.transform.position = Home.position;
            ReplyButton.transform.position = Reply.position;
        }
            
    }

    // Update is called once per frame
    void Update () {
	
	}
}
