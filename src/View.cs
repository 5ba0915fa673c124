/*
 * The enable and disable hooks are empty, so the component has no runtime effect as written.
 */
using UnityEngine;

public class View : MonoBehaviour {

	void OnEnable ()
    {
    }
	
    void OnDisable()
    {
    }
}
