/*
 * Shows the HUD interaction button while a collider tagged pinObject is inside this object's
 * trigger, and hides it when that collider leaves; the HUD is looked up by tag once in Start.
 */
using UnityEngine;

public class DetectPinObject : MonoBehaviour
{
    private HUD HudObject;
    public GameObject pinObject;
    Vector3 pinObjectPosition;
    // Use this for initialization
    void Start()
    {
        HudObject = GameObject.FindGameObjectWithTag("HUD").GetComponent<HUD>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "pinObject")
        {
            pinObjectPosition = other.gameObject.transform.position;
            HudObject.ShowInteractionBtn();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "pinObject")
        { 
            HudObject.HideInteractionBtn();
        }
    }

    public void PlacePinObject()
    {
            // Deactivating this object stops its trigger callbacks, so this component no longer
            // toggles the button.
            this.gameObject.SetActive(false);
    }
}
