/*
 * On start, runs a coroutine that after one second swaps the first hand hint for the second and
 * shows the sit prompt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MultiplayerStartTutorial : MonoBehaviour {
	public GameObject Hand;
	public GameObject Hand2;
	public Text Tutorialtext;
	public MultiplayerUIController mUIController;
	// Use this for initialization
	void Start () {
		StartCoroutine (Tutorial ());
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator Tutorial(){
		yield return new WaitForSeconds (1);
		Hand.SetActive (false);
		Hand2.SetActive (true);
		Tutorialtext.text = "Use this button to sit";
		// This second wait ends the coroutine with no further changes.
		yield return new WaitForSeconds (1);
	}
}
