using UnityEngine;

namespace JoyStickNew
{
    // On the main camera: dragging the touchpad turns the camera rig (its parent, the PlayerCam)
    // left and right and tilts the camera up and down, within 60 degrees.
    public class CameraFollowExample : MonoBehaviour
    {
        public CNAbstractController touchpad;
        public float rotationSpeed = 120f;
        float pitch;

        void Start()
        {
            touchpad.ControllerMovedEvent += Turn;
        }

        void Turn(Vector2 input, CNAbstractController controller)
        {
            if (!enabled) return;
            transform.parent.Rotate(new Vector3(0, input.x * rotationSpeed * Time.deltaTime, 0), Space.World);
            pitch = Mathf.Clamp(pitch - input.y * rotationSpeed * Time.deltaTime, -60, 60);
            transform.localEulerAngles = new Vector3(pitch, 0, 0);
        }
    }
}
