/*
 * Runs a one-time tutorial pickup. When the player camera enters the trigger, player movement
 * stops, camera follow is switched off, and the camera turns to face the object. A coroutine waits
 * out that turn and, depending on the stored key-tutorial value, shows either the interaction
 * button or the collect canvas, wiring it to onCollection. onCollection advances the tutorial,
 * stores the key, animates the pickup and restores movement and camera follow. Leaving the trigger
 * hides the interaction button and unhooks it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialCollect : Interactable {

    /// <summary>
    /// This is private and only ever set true on entry, so the approach sequence runs at most once
    /// per instance.
    /// </summary>
    private bool isTriggered;
    public Vector3 currentRotation;
    GameObject camObj;
    public GameObject rotateJoystickTutorial;
    // Update is called once per frame
    void Update()
    {

    }

    public override void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.PLAYER_CAM && !isTriggered)
        {
            camObj = other.gameObject;
            isTriggered = true;
            currentRotation = other.gameObject.transform.eulerAngles;
            GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).GetComponent<JoyStickNew.Controller3DExample>().movementSpeed = 0;
            // The target is the look direction from the camera to mObject, expressed as Euler
            // angles and reached over one second.
            iTween.RotateTo(other.gameObject, iTween.Hash("rotation", Quaternion.LookRotation(mObject.transform.position - other.gameObject.transform.position).eulerAngles, "time", 1f));
            StartCoroutine(OnRotateComplete(other));
            Camera.main.GetComponent<JoyStickNew.CameraFollowExample>().enabled = false;
        }
    }


    public override void onCollection()
    {
        Constant.LogDesignEvent("Tutorial:Step3");
        interactionBtn.SetActive(false);
        rotateJoystickTutorial.SetActive(true);
        Constant.HintCount++;
        GameObject.FindGameObjectWithTag("Hint").GetComponent<HintManager>().CurrHint();

        collectCanvas.SetActive(false);
        if (PreferenceManager.getKeyTutorialValue() == 0)
        {
            collectCanvas.SetActive(false);
        }
        gameManager.AddKeyToInventory(ObjectID);
        if (targetBtn != null)
        {
            targetBtn.SetActive(true);
            imageObj.GetComponent<UnityEngine.UI.Image>().color = new Color(255f, 255f, 255f, 255f);
        }
        StartCoroutine(CollectObject(mObject));

        // This undoes the freeze from OnTriggerEnter, restoring speed to a fixed 3 rather than a
        // saved value.
        GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).GetComponent<JoyStickNew.Controller3DExample>().movementSpeed = 3f;
        Camera.main.GetComponent<JoyStickNew.CameraFollowExample>().enabled = true;
    }

    public override void OnTriggerExit(Collider other)
    {

        if (PreferenceManager.getKeyTutorialValue() == 0)
        {
            collectCanvas.SetActive(false);
        }
        if (other.gameObject.tag == Constant.TAG.PLAYER_CAM)
        {
            interactionBtn.SetActive(false);
            interactionBtn.GetComponent<UnityEngine.UI.Button>().onClick.RemoveListener(onCollection);
        }
    }

    IEnumerator OnRotateComplete(Collider other)
    {

        // This waits the same one second as the iTween rotation, so the buttons appear only once
        // the camera faces the object.
        yield return new WaitForSeconds(1f);
        if (other.gameObject.tag == Constant.TAG.PLAYER_CAM)
        {

            if (PreferenceManager.getKeyTutorialValue() != 0)
            {
                playerCam = other.gameObject;
                interactionBtn.SetActive(true);
                interactionBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(onCollection);
            }
            else
            {
                playerCam = other.gameObject;
                collectCanvas.SetActive(true);
                collectBtn.SetActive(true);
                collectBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(onCollection);
            }
        }
    }
}
