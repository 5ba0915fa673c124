/*
 * Polls every interval seconds for the player being within distance and in direct line of sight.
 * It plays the detection sound once when that holds and the shared AlertComponent also reports the
 * player found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetectionSound : MonoBehaviour
{
    public GameObject target;
    public AudioSource enemyDetection;
    bool foundPlayer = false;
    public float distance = 7f;

    public float interval = 0.2f;
    AlertComponent alert;

    public static bool hidePlayer = false;
    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER);
        alert = FindObjectOfType<AlertComponent>();
        StartCoroutine(LookForTarget());
    }

    IEnumerator LookForTarget()
    {

        // The loop ends after the sound has played once, or when the static hidePlayer flag is
        // set, which stops every instance; Start does not run again to restart it.
        while (!foundPlayer && !hidePlayer)
        {
            RaycastHit hit;
            if (Vector3.Distance(transform.position, target.transform.position) < distance) //If the player is close enough
            {
                // The ray has no length limit and starts at this object's position, so the first
                // collider hit decides whether the view is blocked.
                if (Physics.Raycast(transform.position, target.transform.position - transform.position, out hit))
                { //If the player is in line of sight
                    if (hit.collider.gameObject.tag == Constant.TAG.PLAYER)
                    {
                        // A close, visible player is ignored until the alert component has set its
                        // own foundPlayer.
                        if (alert.foundPlayer)
                        {

                            foundPlayer = true; 
                            enemyDetection.Play();
                        }
                    }
                }
            }
            yield return new WaitForSeconds(interval);
        }
    }
   

}
