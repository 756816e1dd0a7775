// Stand-in for Unity's rendering types: Renderer (Mesh, Trail), MeshFilter, Mesh, Material, Shader, Texture, Texture2D,
// GUITexture, ParticleEmitter, TextMesh and Camera. Nothing is drawn: they keep what the scripts give and read back.
using System;
using System.Collections.Generic;
using StbImageSharp;

namespace UnityEngine;

public class Renderer : Component
{
	public bool enabled = true;
	Material _shared;
	bool _own;

	public Material sharedMaterial
	{
		get { return _shared; }
		set
		{
			_shared = value;
			_own = false;
		}
	}

	// The renderer's own copy of its shared material, made on first use.
	public Material material
	{
		get
		{
			if (!_own)
				material = _shared == null ? new Material("Standard") : new Material(_shared);
			return _shared;
		}
		set
		{
			_shared = value;
			_own = true;
		}
	}
}

public class MeshRenderer : Renderer
{
}

public class TrailRenderer : Renderer
{
}

public class MeshFilter : Component
{
	Mesh _mesh;
	public Mesh mesh { get { return _mesh ?? (_mesh = new Mesh()); } set { _mesh = value; } }
}

// Like Unity, the arrays are copied in and out.
public class Mesh : Object
{
	Vector3[] _vertices = new Vector3[0], _normals = new Vector3[0];
	Vector2[] _uv = new Vector2[0];
	int[] _triangles = new int[0];

	public Vector3[] vertices { get { return (Vector3[])_vertices.Clone(); } set { _vertices = (Vector3[])value.Clone(); } }
	public Vector3[] normals { get { return (Vector3[])_normals.Clone(); } set { _normals = (Vector3[])value.Clone(); } }
	public Vector2[] uv { get { return (Vector2[])_uv.Clone(); } set { _uv = (Vector2[])value.Clone(); } }
	public int[] triangles { get { return (int[])_triangles.Clone(); } set { _triangles = (int[])value.Clone(); } }

	public void Clear()
	{
		_vertices = _normals = new Vector3[0];
		_uv = new Vector2[0];
		_triangles = new int[0];
	}
}

public class Shader : Object
{
}

public class Material : Object
{
	public Shader shader;
	public Color color = Color.white;
	public int renderQueue = 2000;
	Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();

	public Material(string __shaderName)
	{
		shader = new Shader { name = __shaderName };
	}

	public Material(Material __source)
	{
		name = __source.name;
		shader = __source.shader;
		color = __source.color;
		renderQueue = __source.renderQueue;
		_textures = new Dictionary<string, Texture>(__source._textures);
	}

	public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

	public void SetTexture(string __name, Texture __texture)
	{
		_textures[__name] = __texture;
	}

	public Texture GetTexture(string __name)
	{
		Texture t;
		_textures.TryGetValue(__name, out t);
		return t;
	}
}

public class Texture : Object
{
	public virtual int width { get { return 0; } }
	public virtual int height { get { return 0; } }
	public TextureWrapMode wrapMode;
	public FilterMode filterMode = FilterMode.Bilinear;
	public int anisoLevel = 1;
}

// Pixels are kept in memory, row 0 at the bottom as in Unity; Apply has no GPU to upload to.
public class Texture2D : Texture
{
	int _width, _height;
	Color[] _pixels;

	public Texture2D(int __width, int __height)
	{
		Resize(__width, __height);
	}

	public Texture2D(int __width, int __height, TextureFormat __format, bool __mipmap) : this(__width, __height)
	{
	}

	public override int width { get { return _width; } }
	public override int height { get { return _height; } }

	public bool Resize(int __width, int __height)
	{
		_width = __width;
		_height = __height;
		_pixels = new Color[__width * __height];
		return true;
	}

	// Out-of-range coordinates are clamped or repeated by the wrap mode.
	public Color GetPixel(int __x, int __y)
	{
		return _pixels[Wrap(__y, _height) * _width + Wrap(__x, _width)];
	}

	int Wrap(int __v, int __size)
	{
		return wrapMode == TextureWrapMode.Clamp ? Math.Clamp(__v, 0, __size - 1) : (__v % __size + __size) % __size;
	}

	public void SetPixel(int __x, int __y, Color __color)
	{
		if (__x >= 0 && __y >= 0 && __x < _width && __y < _height)
			_pixels[__y * _width + __x] = __color;
	}

	public Color[] GetPixels()
	{
		return (Color[])_pixels.Clone();
	}

	public void SetPixels(Color[] __colors)
	{
		Array.Copy(__colors, _pixels, _pixels.Length);
	}

	public void Apply()
	{
	}

	// PNG or JPEG bytes; the texture takes the image's size.
	public bool LoadImage(byte[] __data)
	{
		ImageResult image;
		try
		{
			image = ImageResult.FromMemory(__data, ColorComponents.RedGreenBlueAlpha);
		}
		catch (Exception)
		{
			return false;
		}
		Resize(image.Width, image.Height);
		byte[] d = image.Data;
		for (int y = 0; y < _height; y++)
			for (int x = 0; x < _width; x++)
			{
				int i = ((_height - 1 - y) * _width + x) * 4;
				_pixels[y * _width + x] = new Color(d[i] / 255f, d[i + 1] / 255f, d[i + 2] / 255f, d[i + 3] / 255f);
			}
		return true;
	}
}

public class GUITexture : Behaviour
{
}

public class ParticleEmitter : Component
{
}

public class TextMesh : Component
{
}

public class Camera : Behaviour
{
	public float orthographicSize = 5;
	public int pixelWidth { get { return Screen.width; } }
	public int pixelHeight { get { return Screen.height; } }

	// The first enabled camera on an active object, a "MainCamera" tagged one first.
	public static Camera main
	{
		get
		{
			Camera first = null;
			foreach (Camera c in Object.FindObjectsOfType(typeof(Camera)))
				if (c.enabled)
				{
					if (c.gameObject.tag == "MainCamera")
						return c;
					first = first ?? c;
				}
			return first;
		}
	}

	// Orthographic projection looking down +z: the screen spans 2 * orthographicSize in height.
	public Vector3 ScreenToWorldPoint(Vector3 __point)
	{
		float h = orthographicSize, w = h * pixelWidth / pixelHeight;
		Vector3 c = transform.position;
		return new Vector3(c.x + (__point.x / pixelWidth * 2 - 1) * w, c.y + (__point.y / pixelHeight * 2 - 1) * h, c.z + __point.z);
	}
}
