/*
 * Drives one-time tutorial prompts and small interactions from the trigger volumes the player
 * walks into. OnTriggerEnter matches the other object's tag and calls HUD methods, with
 * PreferenceManager values recording which tutorials have already run. The rotate tutorial stops
 * movement and stores the camera's Euler angles. Update then keeps checking the camera against
 * them until it has turned far enough, after which the prompt closes and movement returns a second
 * later. Exit triggers undo the buttons and text shown on entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    public GameObject doorBtn;

    public GameObject coffeText;
    int keyValue;
    public int hideTutorialValue;
    GameObject Hud;
    GameObject playerCamObject;
    bool tutorial;
    bool CheckRoutine;
    bool HideTutorial;
    Vector3 currentRotation;
    public GameObject pinObject;
    Vector3 pinObjectPosition;
    bool pinActivity;

    //Start is called before the first frame update
    void Start()
    {
        // Hud and playerCamObject are found once by tag here; the trigger handlers below use them
        // without looking them up again.
        Hud = GameObject.FindGameObjectWithTag("HUD");
        playerCamObject = GameObject.FindGameObjectWithTag("PlayerCam");
        hideTutorialValue = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (tutorial)
        {
            // While tutorial is true, a new coroutine starts every frame. Each one runs the angle
            // test at once on its first step, then waits 0.02 seconds and ends.
            StartCoroutine(CheckRotation());
        }



    }

    System.Collections.IEnumerator CheckRotation()
    {
        float angle = AngleInRad(playerCamObject.transform.eulerAngles, currentRotation);


        if (angle < -1.5f || angle > 1.5f && !CheckRoutine)
        {
            tutorial = false;
            Hud.GetComponent<HUD>().HideRotateTutorialScreen();

            Constant.LogDesignEvent("Tutorial:Step4");

            CheckRoutine = true;
          
            StopCoroutine(CheckRotation());
            // Movement comes back one second after the prompt closes, through MovementRegain.
            Invoke("MovementRegain",1f);
        }

        yield return new WaitForSeconds(0.02f);
     

    }

    private void MovementRegain()
    {
        Hud.GetComponent<HUD>().PlayerMovementSpeedRegain();
    }

    /// <summary>
    /// Treats the y and x Euler differences as a 2D vector and returns its direction in radians,
    /// between -π and π. For example, stored angles (0,0,0) against camera angles (0,10,0) give
    /// Atan2(-10, 0) ≈ -1.57, which is past the -1.5 bound.
    /// </summary>
    public static float AngleInRad(Vector3 vec1, Vector3 vec2)
    {
        return Mathf.Atan2(vec2.y - vec1.y, vec2.x - vec1.x);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "RotateTutorial")
        {
            // Each tutorial gate reads a stored 0 as not yet shown and writes 1 straight after, so
            // the prompt appears only once.
            if (PreferenceManager.getRotateTutorialValue() is 0)
            {
                Hud.GetComponent<HUD>().ShowRotateTutorialScreen();
                tutorial = true;
                // Movement stays stopped until CheckRotation sees enough turn and schedules
                // MovementRegain.
                Hud.GetComponent<HUD>().PlayerMovementZeroSpeed();
                currentRotation = playerCamObject.transform.eulerAngles;
                PreferenceManager.setRotateTutorialValue(1);
            }
        }


        if (other.gameObject.tag == "ForwardTutorial")
        {
            if (PreferenceManager.getForwardTutorialValue() is 0)
            {
                Hud.GetComponent<HUD>().ShowForwardTutorialScreen();
                currentRotation = playerCamObject.transform.eulerAngles;
                PreferenceManager.setForwardTutorialValue(1);
            }
        }

        if (other.gameObject.tag == "HideBackwardTutorial")
        {
            other.gameObject.SetActive(false);
            Hud.GetComponent<HUD>().HideBackwardTutorial();
            Constant.LogDesignEvent("Tutorial:Step6");
            currentRotation = playerCamObject.transform.eulerAngles;

            // Tells the enemy, found by tag, that a pin was placed. The trigger object was
            // deactivated above, so it cannot fire this again.
            GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<NeighbourController>().onPinPlaced();
        }



        if (other.gameObject.tag == "DieEnabled")
        {
            GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<NeighbourController>().onDieMixed();
        }

        if (other.gameObject.tag == "HideForwardTutorial")
        {
            other.gameObject.SetActive(false);
            Hud.GetComponent<HUD>().HideForwardTutorialScreen();
            Constant.LogDesignEvent("Tutorial:Step1");
        }

        if (other.gameObject.tag == "pinObject")
        {
            if (PreferenceManager.pinPlacement)
            {
                // Remembers where the pin trigger sits so PlacePinObject can spawn the pin there
                // later.
                pinObjectPosition = other.gameObject.transform.position;
                Hud.GetComponent<HUD>().ShowInteractionBtn();
            }
        }

        if (other.gameObject.tag == "RadarTutorial")
        {
            if (PreferenceManager.GetRadarValue() == 0)
            {
                Hud.GetComponent<HUD>().showRadarTutorial();
                PreferenceManager.SetRadarValue(1);
            }
        }


        if (other.gameObject.tag == "HideTutorial")
        {
            if (PreferenceManager.getHideTutorialPlayed() == 0)
            {
                Hud.GetComponent<HUD>().EnableHideTutorialPanel();
                hideTutorialValue = 1;
                // Turning off the collider stops this trigger from firing again in this session,
                // on top of the stored flag.
                other.gameObject.GetComponent<BoxCollider>().enabled = false;
                HideTutorial = true;
                Debug.Log("Hide Tutorial has been done" + hideTutorialValue);
                PreferenceManager.setHideTutorialPlayed();
            }
        }


        if (other.gameObject.tag == "SearchingObject")
        {
            GameObject.FindGameObjectWithTag("HUD").GetComponent<HUD>().ShowPickingBtn();
            Debug.Log("Required Searching");
        }

        if (other.gameObject.tag == "door")
        {
            // keyValue becomes 1 only after a key trigger is touched, so the door button stays
            // hidden until then.
            if (keyValue == 1)
            {
                doorBtn.SetActive(true);
            }

        }
        if (other.gameObject.tag == "key")
        {
            other.gameObject.SetActive(false);
            keyValue = 1;
        }


        if (other.gameObject.tag == "kitchen")
        {
            coffeText.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "pinObject")
        {
            if (PreferenceManager.pinPlacement)
            {
                Hud.GetComponent<HUD>().HideInteractionBtn();
            }
        }
        if (other.gameObject.tag == "door")
        {
            doorBtn.SetActive(false);
        }
        if (other.gameObject.tag == "kitchen")
        {
            coffeText.SetActive(false);
        }
    }

    public void PlacePinObject()
    {
        // Spawns the pin at the position stored by the last pinObject trigger entry; if no such
        // entry happened, the position is the zero vector.
        if (PreferenceManager.pinPlacement)
        {
            pinActivity = true;
            Instantiate(pinObject, pinObjectPosition, Quaternion.identity);
            Hud.GetComponent<HUD>().HideInteractionBtn();
        }

    }

}
