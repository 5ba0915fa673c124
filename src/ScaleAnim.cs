using UnityEngine;

public class ScaleAnim : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Ping-pongs to scale (1.2, 1.2, 1) and back, taking 0.4 seconds each way.
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1.2f, 1.2f, 1f), "time", 0.4f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInOutSine ));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
