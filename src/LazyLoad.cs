using UnityEngine;

//Disbabled Gameobject wont run at all, so i created this to delay enabling to reduce fps wirh multiple prefab gameobjrct

public class LazyLoad : MonoBehaviour
{

    public GameObject GO;

    public float TimeDelay = 0.3f;

    void Awake()
    {
        // Hidden in Awake so GO waits for the delay even on the first enable.
        GO.SetActive(false);
    }

    void LazyEnable()
    {
        GO.SetActive(true);
    }

    void OnEnable()
    {

        // GO appears TimeDelay seconds after each enable, 0.3 s by default.
        Invoke("LazyEnable", TimeDelay);
    }

    void OnDisable()
    {
        // Stops a pending enable from reactivating GO, and hides it so the next enable waits
        // again.
        CancelInvoke("LazyEnable");
        GO.SetActive(false);
    }


}
