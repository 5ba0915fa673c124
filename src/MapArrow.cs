/*
 * Rotates the minimap arrow image through its RectTransform, which is cached on first use; it logs
 * an error if there is none.
 */
using UnityEngine;

[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour
{
	private RectTransform _arrowRect;
	public RectTransform ArrowRect
	{
		get
		{
			if(!_arrowRect)
			{
				_arrowRect = GetComponent<RectTransform>();
				if(!_arrowRect) Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
			}
			return _arrowRect;
		}
	}

	public void rotate(Quaternion quat)
	{
		// Sets the world rotation, not the local one.
		ArrowRect.rotation = quat;
	}
}
