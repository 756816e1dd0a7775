/*
 * ColorBuffer holds current and original sizes plus x and y spacing, built from a Texture2D;
 * TextureUtils has no members.
 */
using UnityEngine;


public class ColorBuffer
{
	private int _width = 0;
	private int _height = 0;
	
	private int _originalWidth = 0;
	private int _originalHeight = 0;
	
	private int _spacingX = 0;
	private int _spacingY = 0;
	
	public ColorBuffer ( Texture2D __texture, bool __clip, int __clipInterval ) 
	{		
	}
}

public class TextureUtils 
{
	
}
