/*
 * Slides a UI element to finalPosition each time it is enabled, after waiting Delay seconds.
 * iTween eases a Vector2 over time seconds and passes each step to MoveUiElement, which writes it
 * to the RectTransform. GoToNextScreen is the completion callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ImageAnimation : MonoBehaviour {

    public Vector2 finalPosition;
    public float time;
    public float Delay;
    public iTween.EaseType easeType;
    void OnEnable()
    {
        StartCoroutine(StartAnimation(Delay));
    }
    // Use this for initialization
    void Start () {
   	}

    public IEnumerator StartAnimation(float delayInSec)
    {
        yield return new WaitForSeconds(delayInSec);
        // The start point is read after the delay, so any move made during the wait becomes the
        // starting position.
        iTween.ValueTo(gameObject, iTween.Hash(
                                  "from", GetComponent<RectTransform>().anchoredPosition,
                                  "to", finalPosition,
                                  "time", time,
                                  "easetype", easeType,
                                 "onupdatetarget", gameObject,
                                  "onupdate", "MoveUiElement",
                                  "oncomplete","GoToNextScreen",
                                  "oncompletetarget",gameObject
                                  ));
    }
    /// <summary>
    /// iTween finds this method by the name given in onupdate, so renaming it stops the movement.
    /// </summary>
    public void MoveUiElement(Vector2 position)
    {
        GetComponent<RectTransform>().anchoredPosition = position;
    }
    // Update is called once per frame
    void Update () {
        		
	}

    public void GoToNextScreen()
    {

    }
}
