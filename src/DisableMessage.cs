/*
 * Hides the toast text two seconds after this object is enabled, and each new enable starts its
 * own timer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DisableMessage : MonoBehaviour {

    public Text ToastMessage;



    private void OnEnable()
    {
        StartCoroutine(DisableText());
    }

    private void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	IEnumerator DisableText()
    {
        // Uses scaled time, so a zero time scale holds the text up.
        yield return new WaitForSeconds(2);
        ToastMessage.gameObject.SetActive(false);
    }
}
