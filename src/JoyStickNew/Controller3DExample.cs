using UnityEngine;

namespace JoyStickNew
{
    public class Controller3DExample : MonoBehaviour
    {
        public float movementSpeed;

        public void SprintStart()
        {
        }
        public void SprintEnd()
        {
        }
    }
}
