using UnityEngine;

namespace JoyStickNew
{
    public class Controller3DExampleMultiplayer : MonoBehaviour
    {
        public Transform _mainCameraTransform;
        public GameObject mainCamera;
        public Animator cameraAnimator;
        public Transform target;
        public bool isSprint;
        public float movementSpeed = 3f;
        public float sprintSpeed = 6f;
        private bool isTrapped;

        /// <summary>
        /// Joystick axes move the player on the ground along the camera's heading (vertical forward,
        /// horizontal sideways); the animation follows as walk, run or idle. A trapped player stays put.
        /// </summary>
        public void Movement(float horizontal, float vertical)
        {
            AnimController anim = GetComponent<AnimController>();
            Vector3 forward = _mainCameraTransform.forward;
            forward.y = 0f;
            forward.Normalize();
            Vector3 direction = forward * vertical + Vector3.Cross(Vector3.up, forward) * horizontal;
            if (isTrapped || direction.sqrMagnitude < 0.0001f)
            {
                anim.setAnim(AnimController.AnimState.IDLE);
                return;
            }
            if (direction.sqrMagnitude > 1f) direction.Normalize();
            transform.position += direction * (isSprint ? sprintSpeed : movementSpeed) * Time.deltaTime;
            anim.setAnim(isSprint ? AnimController.AnimState.RUN : AnimController.AnimState.WALK);
        }
        public void OnTrapCollide()
        {
            isTrapped = true;
        }
        public void DefaultControls()
        {
            isTrapped = false;
        }
    }
}
