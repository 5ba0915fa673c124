/*
 * When the player enters this trigger, it shows the HUD's radar tutorial and deactivates the
 * object; exiting any trigger resets Time.timeScale to 1.
 */
using UnityEngine;

public class RadarTutorial : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>().showRadarTutorial();
            this.gameObject.SetActive(false);
        }
    }
    void OnTriggerExit(Collider other)
    {
        Time.timeScale = 1;
    }

}
