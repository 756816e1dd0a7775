/*
 * BuildMesh takes a ColorBuffer and hands back opaque and translucent MeshData through out
 * parameters, set to null here; the nested Node stores a pixel rectangle, a row pitch, child nodes
 * and two alpha thresholds.
 */
using UnityEngine;

public class SpriteMeshBuilder 
{
	class Node 
	{
		private const float ALPHA_OFF = 0.01f;
		private const float ALPHA_ON =  0.8f;
		
		private Node[] children = null;
		
		private int startx = 0;
		private int starty = 0;
		private int width = 0;
		private int height = 0;
		private int pitch = 0;
		
		public Node( int __x, int __y, int __width, int __height, Color[] __pixels, int __pitch )
		{
		}
		
		public void Process ()
		{
		}

		private void Split ()
		{
		}
				
		private void CreateTranslucentPoly ()
		{
		}

		private void CreateOpaquePoly ()
		{
		}
	}
	
	private Node _root;
	
	/// <summary>
	/// Static, so these counts and meshes are shared by every builder instance.
	/// </summary>
	public static int opaqueTriangles = 0;
	public static int translucentTriangles = 0;	
	private static MeshData translucentMesh = null;
	private static MeshData opaqueMesh = null;
	
	public void BuildMesh( ColorBuffer __sourceTex, out MeshData __opaque, out MeshData __translucent )
	{		
		__opaque = null;
		__translucent = null;
	}
}
