using UnityEngine;

public class VandalizeRun : MonoBehaviour
{
    public static event BasicCallBack runAnim;
    // Start is called before the first frame update
    void Start () {
	    // Raised once at Start, so only handlers already subscribed receive it.
	    runAnim();
    }

    // Update is called once per frame
    void Update () {
	    
    }
}
