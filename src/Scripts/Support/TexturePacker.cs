/*
 * Texture-packing types: PackedTexRect records a packed Rect with packed and source sizes and
 * padding, and TexturePacker holds a Node rectangle tree, padding, size limits, option flags, a
 * shape hint and the result texture with its rects.
 */
using UnityEngine;

/// <summary>
/// Serializable, so Unity can save these with the object or asset that holds them.
/// </summary>
[System.Serializable]
public class PackedTexRect
{
	public Rect packedRect;
	
	public int width;
	public int height;
	
	public int sourceWidth;
	public int sourceHeight;
	
	public int padX;
	public int padY;
}

public class TexturePacker 
{
	public class Node
	{
		public Node[] children = null;
		
		public int x = 0;
		public int y = 0;
		
		public int width = 0;
		public int height = 0;
		
		public ColorBuffer texture = null;	
		
		/// <summary>
		/// Stores the given rectangle; children and texture stay null.
		/// </summary>
		public Node( int __x, int __y, int __width, int __height )
		{
			x = __x;
			y = __y;
			width = __width;
			height = __height;
		}
	}
	
	private int _bufferWidth = 0;
	private int _bufferHeight = 0;
	
	private Node _root = null;
	
	public int paddingX = 0;
	public int paddingY = 0;
	
	public int maxWidth = 0;
	public int maxHeight = 0;

	public bool dryRun = false;
	public bool shrinkWrapSources = false;
	public int shrinkWrapInterval = 1;
	
	public bool insertAsMuchAsPossible = false;
	
	public enum ShapeHint
	{
		Default,
		Square,
		Wide,
		Tall
	}
	
	public ShapeHint shapeHint = ShapeHint.Default;

	public Texture2D result = null;
	public PackedTexRect[] packedRects = null;

	/////////////////////////////////////////////////////////////
		
	private void Clear( int __width, int __height )
	{
		result = null;
	}
}
