/*
 * Each time the object is enabled, counts down on the Timer text, then hides the popup, disables
 * the multiplayer controls and drops the Photon connection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReplayConfirmation : MonoBehaviour
{

    public Text Timer;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        StartCoroutine(WaitForConfirmation());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator WaitForConfirmation()
    {
        // Each number appears one second after the last, so the text shows 10 down to 1 over ten
        // seconds.
        for (int i = 10; i > 0; i--)
        {
            yield return new WaitForSeconds(1);
            Timer.text = i.ToString();
        }
        this.gameObject.SetActive(false);
        FindObjectOfType<GameManagerMultiplayer>().DisableControls();
        PhotonConnectionManager.instance.DisableConnection();
    }
}
