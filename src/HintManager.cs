using UnityEngine;

public class HintManager : MonoBehaviour {

	public void CurrHint () {
	}

	public void HideHintBar () {
	}

	public void ChangeAllHints (string hintText) {
	}
}
