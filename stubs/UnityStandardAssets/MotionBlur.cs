// Stand-in for Unity Standard Assets' MotionBlur image effect (a camera Behaviour toggled on and off).
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class MotionBlur : MonoBehaviour { }
}
