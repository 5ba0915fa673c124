/*
 * Rotates this transform by axes a caller passes in, at rotationSpeed degrees per second at full
 * tilt, with roll kept at zero.
 */
using UnityEngine;

namespace JoyStickNew
{
    public class CameraFollowExampleMultiplayer : MonoBehaviour
    {
        public float rotationSpeed = 120f;
        public float maxPitch = 60f;

        // Touchpad axes turn the view: horizontal turns left/right, vertical looks up/down within maxPitch.
        public void rotate(float horizontal, float vertical)
        {
            Vector3 angles = transform.localEulerAngles;
            // localEulerAngles.x comes back in 0 to 360, so 350 maps to -10; unmapped, it would
            // clamp to maxPitch.
            float pitch = angles.x > 180f ? angles.x - 360f : angles.x;
            pitch = Mathf.Clamp(pitch - vertical * rotationSpeed * Time.deltaTime, -maxPitch, maxPitch);
            transform.localEulerAngles = new Vector3(pitch, angles.y + horizontal * rotationSpeed * Time.deltaTime, 0f);
        }
    }
}
