/*
 * Gives the minimap image a radius: the distance from its pivot to the bottom-left corner,
 * measured along the shorter axis.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent (typeof (Image))]
public class InnerMap : MonoBehaviour
{
	private RectTransform _innerMapRect;

	public RectTransform InnerMapRect
	{
		get
		{
			if(!_innerMapRect)
			{
				_innerMapRect = GetComponent<RectTransform>();
			}
			return _innerMapRect;
		}
	}

	public float getMapRadius()
	{
		Vector3[] corners = new Vector3[4];
		InnerMapRect.GetLocalCorners(corners);
		float radius;

		// Keeps the smaller offset. For example, a 200 by 100 rect with a centered pivot has
		// corner (-100,-50), so the radius is 50.
		if(Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y))
			radius = Mathf.Abs(corners[0].x);
		else
			radius = Mathf.Abs(corners[0].y);

		return radius;
	}
}
