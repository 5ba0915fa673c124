using UnityEngine;
using UnityEngine.UI;

public class HintManager : MonoBehaviour {

	public GameObject hintBar;
	public Text hintText;
	public string[] hints;

	// A level starts on its first hint; each step of the level raises Constant.HintCount and calls CurrHint.
	void Start () {
		Constant.HintCount = 0;
		CurrHint ();
	}

	public void CurrHint () {
		hintBar.SetActive (true);
		hintText.text = hints [Mathf.Min (Constant.HintCount, hints.Length - 1)];
	}

	public void HideHintBar () {
		hintBar.SetActive (false);
	}

	public void ChangeAllHints (string hintText) {
		for (int i = 0; i < hints.Length; i++) {
			hints [i] = hintText;
		}
		CurrHint ();
	}
}
