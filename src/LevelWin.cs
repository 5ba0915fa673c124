using UnityEngine;

public class LevelWin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == Constant.TAG.PLAYER)
        {
            GameObject.FindGameObjectWithTag("HUD").GetComponent<HUD>().ShowLevelWin();
            // Deactivated so a second player contact can't show the win screen again.
            gameObject.SetActive(false);
        }
    }
}
