/*
 * Shows an image downloaded from pictureURL on a quad built to defaultWidth by defaultHeight.
 * Start copies the size from a child RemoteImage when either dimension is zero, waits 2.6 seconds,
 * builds the quad, downloads the picture and, on success, puts it on the material and enables the
 * renderer. During play the gizmo outlines the quad, building it first if Start has not yet done
 * so.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class RemoteImage : MonoBehaviour {

	public string pictureURL;

	private Mesh __mesh;
	public float defaultWidth;
	public float defaultHeight;


	private void BuildMesh() 
	{
		// Corners run from the local origin counter-clockwise: bottom-left, bottom-right,
		// top-right, top-left.
		Vector3[] v = new Vector3[4];
		v[0] = new Vector3(0, 0, 0);
		v[1] = new Vector3(defaultWidth, 0, 0);
		v[2] = new Vector3(defaultWidth, defaultHeight, 0);
		v[3] = new Vector3(0, defaultHeight, 0);

		// Two triangles, 0-1-2 and 2-3-0, cover the quad.
		int[] t = new int[6];
		t[0] = 0;
		t[1] = 1;
		t[2] = 2;
		t[3] = 2;
		t[4] = 3;
		t[5] = 0;

		Vector2[] u = new Vector2[4];
		// V is 1 along y = 0 and 0 along the top edge.
		u[0] = new Vector2(0.0f, 1.0f);
		u[1] = new Vector2(1.0f, 1.0f);
		u[2] = new Vector2(1.0f, 0.0f);
		u[3] = new Vector2(0.0f, 0.0f);

		GetComponent<MeshFilter>().mesh.Clear();
		GetComponent<MeshFilter>().mesh.vertices = v;
		GetComponent<MeshFilter>().mesh.triangles = t;
		GetComponent<MeshFilter>().mesh.uv = u;
		__mesh = GetComponent<MeshFilter>().mesh;
	}
	
	IEnumerator Start ()
	{
		RemoteImage[] __images = gameObject.GetComponentsInChildren<RemoteImage> ();
		// The array includes this component, so Length > 1 means another RemoteImage exists below
		// it; a zero in either dimension replaces both.
		if ((defaultWidth == 0 || defaultHeight == 0) && __images.Length > 1)
		{
			// The first image below this one gives the size
			defaultWidth = __images[1].defaultWidth;
			defaultHeight = __images[1].defaultHeight;
		}
		yield return new WaitForSeconds (2.6f);
		// Setup the current mesh
		BuildMesh ();
	
		WWW www = new WWW(pictureURL);
		yield return www;

		// On a download error the renderer is left as it was.
		if (www.error == null)
		{
			// A 1×1 placeholder; LoadImageIntoTexture resizes it to the downloaded image.
			Texture2D myTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
			myTexture.wrapMode = TextureWrapMode.Clamp;
			myTexture.anisoLevel = 0;

			myTexture.filterMode = FilterMode.Bilinear;

			www.LoadImageIntoTexture (myTexture);

			// Set the attached image texture
			GetComponent<Renderer>().material.SetTexture ("_MainTex", myTexture);
			GetComponent<Renderer> ().enabled = true;
		}
	}

	protected void OnDrawGizmos() {
		// Only in play mode; __mesh stays null until BuildMesh runs, which Start does after its
		// 2.6-second wait, so the gizmo may build the quad first.
		if (Application.isPlaying) {
			// Build the mesh whenever the component is renabled
			if (__mesh == null) {
				RemoteImage[] __images = gameObject.GetComponentsInChildren<RemoteImage> ();
				if ((defaultWidth == 0 || defaultHeight == 0) && __images.Length > 1)
				{
					// The first image below this one gives the size
					defaultWidth = __images[1].defaultWidth;
					defaultHeight = __images[1].defaultHeight;
				}
				BuildMesh();
			}

			// Render the "new" object
			Gizmos.color = new Color(1.0f, 1.0f, 1.0f, 0.66f);
			Gizmos.DrawLine (transform.TransformPoint(__mesh.vertices[0]), transform.TransformPoint(__mesh.vertices[1]));
			Gizmos.DrawLine (transform.TransformPoint(__mesh.vertices[1]), transform.TransformPoint(__mesh.vertices[2]));
			Gizmos.DrawLine (transform.TransformPoint(__mesh.vertices[2]), transform.TransformPoint(__mesh.vertices[3]));
			Gizmos.DrawLine (transform.TransformPoint(__mesh.vertices[3]), transform.TransformPoint(__mesh.vertices[0]));
		}
	}
}
