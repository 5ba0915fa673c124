/*
 * Blinks the attached UI Image while the object is enabled, hidden for one second and then visible
 * for one second, repeating. Starting the coroutine by name lets OnDisable stop it by name.
 */
using UnityEngine;
using System.Collections;

public class EscapeCaution : MonoBehaviour {

	public EscapeCaution()
	{
	}
	void OnEnable () {
		StartCoroutine ("BlinkCaution");
	}
	

	void Start () {
		
	}

	void Update () {
	
	}

	public IEnumerator BlinkCaution(){
		while (true) {
			yield return new WaitForSeconds (1);
			gameObject.GetComponent<UnityEngine.UI.Image> ().enabled = false;
			yield return new WaitForSeconds (1);
			gameObject.GetComponent<UnityEngine.UI.Image> ().enabled = true;
		}
	}

	void OnDisable(){
		StopCoroutine ("BlinkCaution");
	}
}
