using UnityEngine;

public class DisableWindow : MonoBehaviour {
    
    // Use this for initialization
    void Start()
    {
       // Hides this window only in level 3, checked once at start.
       if( Constant.CurrLevel==3)
       this.gameObject.SetActive(false);
    }

}
