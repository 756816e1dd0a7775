/*
 * Static helpers: a reversible re-encoding of normal-map pixels, disabling collisions between two
 * named layers, grid snapping, pushing a layer or hide flags down a hierarchy, and splitting paths
 * into folder, name and extension.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Support 
{
	#region NORMAL MAP CODE

	/// <summary>
	/// Stores r-g and a-g, moved from [-1,1] into [0,1], in r and g; r 0.75, g 0.25, a 0.5 gives r
	/// 0.75, g 0.625, with b 0 and a 1.
	/// </summary>
	public static void NormalMapToInternal ( Color[] pixels )
	{
		for ( int i=0; i<pixels.Length; i++ )
		{		
			float x = pixels[i].r - pixels[i].g;
			float y = pixels[i].a - pixels[i].g;
			
			pixels[i].r = x*0.5f + 0.5f;
			pixels[i].g = y*0.5f + 0.5f;
			pixels[i].b = 0.0f;
			pixels[i].a = 1.0f;
		}
	}
	
	/// <summary>
	/// Reverses NormalMapToInternal: g becomes the length of the expanded pair and is added to both
	/// outputs, so r-g and a-g give the pair back; r 0.75, g 0.625 expands to 0.5, 0.25, length ≈
	/// 0.559, written as r ≈ 1.059, g ≈ 0.559, a ≈ 0.809.
	/// </summary>
	public static void NormalMapFromInternal ( Color[] pixels )
	{
		for ( int i=0; i<pixels.Length; i++ )
		{		
			float r = pixels[i].r*2.0f - 1.0f;
			float g = pixels[i].g*2.0f - 1.0f;
		
			float amt = 1.0f - Mathf.Sqrt( r*r + g*g );
		
			pixels[i].r = r + 1.0f - amt;
			pixels[i].g = 1.0f - amt;
			pixels[i].b = 1.0f;
			// Reads the g just written above, so this adds the length, not the stored component.
			pixels[i].a = g + pixels[i].g;
		}
	}
	#endregion
	
	
	/////////////////////////////////////////////////////////////
	
	public static void IgnoreLayerCollision ( string layer1, string layer2 )
	{
		int l1 = LayerMask.NameToLayer( layer1 );	
		int l2 = LayerMask.NameToLayer( layer2 );		
		
		Physics.IgnoreLayerCollision( l1, l2, true );
	}
	
	/////////////////////////////////////////////////////////////	
	
	public static void Relax ( Transform[] __transforms, float __minDistance, int __iterations ) 
	{
	}
	
	public static void RelaxXZ ( Transform[] __transforms, float __minDistance, int __iterations ) 
	{
	}	

	public static void Ground ( Transform[] __transforms, Vector3 __direction, float __offset )
	{
	}

	/////////////////////////////////////////////////////////////	
	
	public static void BuildMergedMeshData (Mesh __mesh, out Vector3[] __vertices, out int[] __triangles)
	{
		__vertices = null;
		__triangles = null;
	}
	
	public static void AppendMesh( 
		Mesh __mesh, 
		Transform __transform, 
		Dictionary<string, int> __vertexIndexMap,
		List<Vector3> __mergedVertices,
		List<int> __remappedTriangleIndices,
		int __decimals )
	{
	}
		
	/////////////////////////////////////////////////////////////

	
	public static void Snap( Transform __transform, float __gridSize )
	{
	}
	
	public static void Snap( ref Vector3 __toSnap, float __gridX, float __gridY, float __gridZ )
	{
		// Rounds to the nearest grid multiple, so 7.3 on grid 2 becomes 8; RoundToInt sends halves
		// to even, so 5 becomes 4, and a grid of 0 leaves the axis unchanged.
		__toSnap.x = __gridX != 0.0f ? Mathf.RoundToInt( __toSnap.x / __gridX ) * __gridX : __toSnap.x;
		__toSnap.y = __gridY != 0.0f ? Mathf.RoundToInt( __toSnap.y / __gridY ) * __gridY : __toSnap.y;
		__toSnap.z = __gridZ != 0.0f ? Mathf.RoundToInt( __toSnap.z / __gridZ ) * __gridZ : __toSnap.z;
	}
	
	public static void Snap( ref Vector2 __toSnap, float __gridX, float __gridY )
	{
		__toSnap.x = __gridX != 0.0f ? Mathf.RoundToInt( __toSnap.x / __gridX ) * __gridX : __toSnap.x;
		__toSnap.y = __gridY != 0.0f ? Mathf.RoundToInt( __toSnap.y / __gridY ) * __gridY : __toSnap.y;
	}
	
	/////////////////////////////////////////////////////////////
	
	public static void SetLayerRecursively ( Transform __transform, int __layer )
	{	
		__transform.gameObject.layer = __layer;
		
		// foreach over a Transform yields its direct children, so the hierarchy is visited depth
		// first, parent before children.
		foreach( Transform child in __transform )
			SetLayerRecursively( child, __layer );
	}	

	public static void SetHideFlagsRecursively( Transform __transform, HideFlags __flags )
	{
		__transform.gameObject.hideFlags = __flags;
		
		foreach( Transform child in __transform )
			SetHideFlagsRecursively( child, __flags );
	}

	/////////////////////////////////////////////////////////////

	public static void SeparatePathAndFileName( string __source, out string __path, out string __file )
	{
		// With no slash, lastslash is -1, so path is empty and file is the whole string; a/b/c.png
		// gives a/b and c.png.
		int lastslash = __source.LastIndexOfAny( "\\/".ToCharArray() );
		__path = lastslash == -1 ? "" : __source.Substring( 0, lastslash );
		__file = __source.Substring( lastslash + 1 );
	}
	
	public static void SeparateFileNameAndExtension( string __source, out string __filename, out string __extension )
	{
		// Searches the whole string, so pass a bare file name; pack.tar.gz gives pack.tar and gz.
		int dot = __source.LastIndexOf( "." );
		__extension = dot == -1 ? "" : __source.Substring( dot + 1 );
		__filename = dot == -1 ? __source : __source.Substring( 0, dot );
	}

	// the main purpose of the folder crap is to standardize otherwise platform specific path data coming from the asset manager
	public static void SplitPath( string __source, out string __folder, out string __filename, out string __extension )
	{	
        string temp = FileUtil.NormalizeFilePath( __source );
		
		int idx = temp.LastIndexOfAny( "\\/".ToCharArray() );
		__folder = idx == -1 ? "" : temp.Substring( 0, idx );
		__filename = temp.Substring( idx + 1 );

		// Searching only the file part keeps dots in folder names from being taken as the
		// extension.
		int dot = __filename.LastIndexOf( "." );
		__extension = dot == -1 ? "" : __filename.Substring( dot + 1 );
		__filename = dot == -1 ? __filename : __filename.Substring( 0, dot );					
	}
	
	/////////////////////////////////////////////////////////////

	public static void SetPersistentStringList( string __name, List<string> __source )
	{
	}
	
	/////////////////////////////////////////////////////////////	
}
