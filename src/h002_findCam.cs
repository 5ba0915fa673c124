/*
 * Every frame, this object copies the main camera's orientation, with the camera captured once in
 * Start, so it faces the same way as the camera.
 */
using UnityEngine;

public class h002_findCam : MonoBehaviour
{

    public Transform Target = null;

    void Start()
    {
        Target = Camera.main.gameObject.transform;
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.rotation = Quaternion.LookRotation(Target.forward, Target.up);

    }
}
