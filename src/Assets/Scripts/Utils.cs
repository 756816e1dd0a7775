/*
 * Sets the alpha of an object's renderer material and leaves objects without a Renderer untouched.
 */
using UnityEngine;

public static class Utils
{
	public static void SetAlpha(GameObject __go, float __alpha)
	{
		Renderer __renderer = __go.GetComponent<Renderer>();
		if (__renderer == null) return;

		Color __color = __renderer.material.color;
		__color.a = __alpha;
		__renderer.material.color = __color;
	}
}
