/*
 * Plays a timed sequence once at start: the reload sound after wait1, the laugh after wait2 more,
 * the footsteps object after wait3 more, and destruction after wait4 more. The waits add up, so 1,
 * 2, 1, 3 ends after 7 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArmyCinematic : MonoBehaviour {

    public float wait1, wait2, wait3,wait4;
    public AudioSource Laugh;
    public AudioSource reload;
    public AudioSource footsteps;
    // Use this for initialization
    void Start () {
        StartCoroutine(cinematic());
	}

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator cinematic()
    {
        yield return new WaitForSeconds(wait1);
        reload.Play();

        yield return new WaitForSeconds(wait2);

        Laugh.Play();

        yield return new WaitForSeconds(wait3);

        footsteps.gameObject.SetActive(true);
        yield return new WaitForSeconds(wait4);
        DestroyObject(this.gameObject);
    }
}
