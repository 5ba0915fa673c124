/*
 * Plays helpMe every 25 seconds from a coroutine started in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HelpMe : MonoBehaviour
{
    private float timeCounter;
    public AudioSource helpMe;
    public bool isEnable;
    public float randomTime = 12;
    void Start()
    {
        isEnable = true;
        StartCoroutine(playSoundLoop());
    }

    void Update()
    {
 
    }
    IEnumerator playSoundLoop()
    {
        // isEnable is only checked after each play, so clearing it during a wait still lets one
        // more play happen.
        while(isEnable)
        {
            yield return new WaitForSeconds(25);
            helpMe.Play();
        }
    }
}
