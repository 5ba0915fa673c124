using UnityEngine;

public class InAppScreenHandler : MonoBehaviour {

    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// pType is passed unchanged to the shared InAppHandler instance.
    /// </summary>
    public void onIAP(int pType)
    {
        SingeltonBase<InAppHandler>.Instance.onIAP(pType);
    }
}
