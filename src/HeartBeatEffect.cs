/*
 * Every 0.5 s while isDeactive is false, sets the fast heartbeat's volume and pitch and toggles
 * the danger sound from the distance to Neighbour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeartBeatEffect : MonoBehaviour
{
    public GameObject Neighbour, dangerSound;
    public AudioSource normalHeartBeat, fastHeartBeat;
    public bool isDeactive = false;
    public float distanceForNormalHeartBeat, distanceForFastHeartBeat;
    private float distance;
    bool isDanger;

    void Start()
    {
        StartCoroutine(ManagerHeartBeat());
    }

    IEnumerator ManagerHeartBeat()
    {
        while (!isDeactive)
        {
            distance = Vector3.Distance(Neighbour.transform.position, transform.position);
            if (distance <= distanceForFastHeartBeat)
            {
                // Beyond 15 units but inside the range, volume is a flat 0.1; closer in, it scales
                // linearly, so a range of 20 at distance 8 gives 0.6.
                if (distance > 15)
                {
                    fastHeartBeat.volume = 0.1f;
                    dangerSound.SetActive(false);
                }
                else
                {
                    fastHeartBeat.volume = (distanceForFastHeartBeat - distance) / distanceForFastHeartBeat;

                    if (distance < 10)
                    {
                        // Pitch rises from 1 at 10 units to 1.5 at 0, so distance 8 gives 1.1;
                        // between 10 and 15 units the pitch keeps its last value.
                        fastHeartBeat.pitch = 1 + (10 - distance) / 20;

                        dangerSound.SetActive(true);
                    }
                    else
                    {
                        dangerSound.SetActive(false);
                    }
                }
            }
            else
            {
                fastHeartBeat.pitch = 1;
                fastHeartBeat.volume = 0.05f;
                dangerSound.SetActive(false);
            }
            yield return new WaitForSeconds(.5f);
        }
    }

    void Update()
    {

    }
}
