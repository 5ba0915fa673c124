using UnityEngine;

namespace JoyStickNew
{
    public class CameraFollowExampleMultiplayer : MonoBehaviour
    {
        public void rotate(float horizontal, float vertical)
        {
        }
    }
}
