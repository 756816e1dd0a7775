/*
 * Serializable container of triangle indices, starting as an empty list, with methods that take
 * pixel sizes, a scale, a Rect or a target Mesh.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MeshData
{
	public List<int> triangles = new List<int>();
	
	public MeshData()
	{
	}

	public void NormalizeVertices ( int __width, int __height )
	{
	}
	
	public void ScaleVertices ( float __scale )	
	{
	}
	
	public void NormalizeUVs ( int __width, int __height )
	{
	}
	
	public void LerpUVs ( Rect __area )
	{
	}
	
	public void CopyToMesh ( Mesh __target )
	{
	}
}
