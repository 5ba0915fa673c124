// Stand-in for the effect packs' FadeInOutShaderFloat: fades a float of its Renderer's material up to MaxFloat.
using UnityEngine;

public class FadeInOutShaderFloat : MonoBehaviour
{
	public string ShaderProperty = "_Cutoff";
	public float MaxFloat = 1f;
	public float FadeTime = 1f;
	float current;

	void Update()
	{
		var r = GetComponent<Renderer>();
		if (r == null) return;
		current = Mathf.Min(MaxFloat, current + Time.deltaTime * MaxFloat / FadeTime);
		r.material.SetFloat(ShaderProperty, current);
	}
}
