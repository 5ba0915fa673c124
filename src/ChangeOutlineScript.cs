/*
 * While shouldAnimate is set, magnitude grows by speed per second and the _Outline value bounces
 * between 0 and limit. For example, limit 0.1 with speed 0.1 takes one second each way.
 */
using UnityEngine;

public class ChangeOutlineScript : MonoBehaviour
{

    [SerializeField]
    bool shouldAnimate;

    [SerializeField]
    float magnitude;

    [SerializeField]
    float speed;

    [SerializeField]
    float limit = 0.1f;
    // Update is called once per frame
    void Update()
    {
        if (shouldAnimate)
        {
            magnitude = magnitude + Time.deltaTime * speed;
            GetComponent<Renderer>().material.SetFloat("_Outline", Mathf.PingPong(magnitude, limit));
        }

    }
}
