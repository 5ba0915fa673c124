// Stand-in for the MiniMap asset's MapMarker: its object's mark on the radar, shown while the marker is enabled.
using UnityEngine;

[AddComponentMenu("MiniMap/Map marker")]
public class MapMarker : MonoBehaviour
{
	public GameObject markerImage;

	void OnEnable() { Show(true); }
	void OnDisable() { Show(false); }

	void Show(bool on)
	{
		if (markerImage != null) markerImage.SetActive(on);
	}
}
