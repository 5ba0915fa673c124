/*
 * Stops the attached particle system once effectDuration seconds have passed since the object was
 * last enabled, and also turns off any CFX_Demo_Translate on it.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 2.5f;
    private float d;

    void OnEnable()
    {
        d = effectDuration;
    }

    void Update()
    {
        // After the stop, d stays at or below zero, so the stop runs only once per enable.
        if (d > 0)
        {
            d -= Time.deltaTime;
            if (d <= 0)
            {
                GetComponent<ParticleSystem>().Stop(true);
                CFX_Demo_Translate t = gameObject.GetComponent<CFX_Demo_Translate>();
                if (t != null)
                {
                    t.enabled = false;
                }
            }
        }
    }
}
