using UnityEngine;

namespace JoyStickNew
{
    // The single-player first-person controller: the joystick moves the player along the camera's
    // flat forward and right at movementSpeed, twice as fast while sprinting.
    public class Controller3DExample : MonoBehaviour
    {
        public CNAbstractController joystick;
        public float movementSpeed = 3;
        bool isSprint;
        Transform cameraTransform;

        void Start()
        {
            cameraTransform = Camera.main.transform;
        }

        void Update()
        {
            Vector3 forward = cameraTransform.forward, right = cameraTransform.right;
            forward.y = 0;
            right.y = 0;
            Vector3 move = forward.normalized * joystick.GetAxis("Vertical") + right.normalized * joystick.GetAxis("Horizontal");
            transform.position += move * movementSpeed * (isSprint ? 2 : 1) * Time.deltaTime;
        }

        public void SprintStart()
        {
            isSprint = true;
        }
        public void SprintEnd()
        {
            isSprint = false;
        }
    }
}
