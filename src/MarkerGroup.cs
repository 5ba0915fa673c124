/*
 * Exposes the marker group's RectTransform, fetched on first access and cached after that. The
 * required component means the lookup finds one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Marker Group")]
[RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour
{
	private RectTransform _rectTransform;
	public RectTransform MarkerGroupRect
	{
		get
		{
			if(!_rectTransform)
			{
				_rectTransform = GetComponent<RectTransform>();
			}
			return _rectTransform;
		}
	}
}
