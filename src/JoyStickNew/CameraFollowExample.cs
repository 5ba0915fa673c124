using UnityEngine;

namespace JoyStickNew
{
    public class CameraFollowExample : MonoBehaviour
    {
    }
}
