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

        public void Movement(float horizontal, float vertical)
        {
        }
        public void OnTrapCollide()
        {
        }
        public void DefaultControls()
        {
        }
    }
}
