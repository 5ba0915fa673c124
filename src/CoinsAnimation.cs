/*
 * Moves a UI coin from its current anchored position to finalPosition after Delay seconds, each
 * time the object is enabled, then hides it and puts it back at its starting position. iTween
 * drives the motion and calls MoveUiElement on every step and DestroyObject at the end by method
 * name, so renaming either method silently breaks those callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinsAnimation : MonoBehaviour
{
    public Vector2 finalPosition;
    private Vector3 startPos;
    public float time;
    public float Delay;

    void OnEnable()
    {

        StartCoroutine(StartAnimation(Delay));
    }

    void Start()
    {
        // Captured once, in Start, so every later re-enable resets the coin to this same position.
        startPos = gameObject.transform.position;
    }

    public IEnumerator StartAnimation(float delayInSec)
    {
        yield return new WaitForSeconds(delayInSec);


        iTween.ValueTo(gameObject, iTween.Hash(
   "from", gameObject.GetComponent<RectTransform>().anchoredPosition,
   "to", finalPosition,
   "time", time,
   "onupdatetarget", gameObject,
   "onupdate", "MoveUiElement",
   "oncomplete", "DestroyObject",
   "oncompletetarget", gameObject
));
    }
    public void MoveUiElement(Vector2 position)
    {
        GetComponent<RectTransform>().anchoredPosition = position;
    }

    void Update()
    {

    }
    public void DestroyObject()
    {
        gameObject.SetActive(false);
        gameObject.transform.position = startPos;

    }
}
