// Stand-in for the TextureScale helper: Bilinear resamples a Texture2D to a new size in place.
using UnityEngine;

public static class TextureScale {
	public static void Bilinear(Texture2D __tex, int __newWidth, int __newHeight) {
		Color[] __src = __tex.GetPixels();
		int __w = __tex.width, __h = __tex.height;
		float __sx = __newWidth > 1 ? (__w - 1f) / (__newWidth - 1) : 0f;
		float __sy = __newHeight > 1 ? (__h - 1f) / (__newHeight - 1) : 0f;
		Color[] __dst = new Color[__newWidth * __newHeight];
		for (int __y = 0; __y < __newHeight; __y++) {
			float __fy = __y * __sy;
			int __y0 = (int)__fy, __y1 = Mathf.Min(__y0 + 1, __h - 1);
			for (int __x = 0; __x < __newWidth; __x++) {
				float __fx = __x * __sx;
				int __x0 = (int)__fx, __x1 = Mathf.Min(__x0 + 1, __w - 1);
				__dst[__y * __newWidth + __x] = Color.Lerp(
					Color.Lerp(__src[__y0 * __w + __x0], __src[__y0 * __w + __x1], __fx - __x0),
					Color.Lerp(__src[__y1 * __w + __x0], __src[__y1 * __w + __x1], __fx - __x0),
					__fy - __y0);
			}
		}
		__tex.Resize(__newWidth, __newHeight);
		__tex.SetPixels(__dst);
		__tex.Apply();
	}
}
