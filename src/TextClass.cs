/*
 * Holds UI text references and returns to the Menu scene, disconnecting from Photon first if
 * connected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TextClass : MonoBehaviour
{
	    public Text counterText;
		public Text statusText;
		public Text numberText;
		public Text StringText;
		public Text floatText;
		public Text boolText;

		public void BackButton(){
			if(PhotonNetwork.connected)
				PhotonNetwork.Disconnect ();
			SceneManager.LoadScene ("Menu");
		}
}
