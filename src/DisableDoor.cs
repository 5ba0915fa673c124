/*
 * When a collider tagged KeyUnlockDoor enters this trigger, sets isClosedDoor to true on that
 * collider's DoorManual component.
 */
using UnityEngine;

public class DisableDoor : MonoBehaviour {


    GameObject doorObject;
    GameObject Hud;
    // Use this for initialization
    void Start () {
        Hud = GameObject.FindGameObjectWithTag("HUD");
    }


    void Update () {
      
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "KeyUnlockDoor")
        {
            other.GetComponent<DoorManual>().isClosedDoor = true;
        }
    }

   
}
