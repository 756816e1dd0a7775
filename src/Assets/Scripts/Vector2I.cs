/*
 * Value type holding an integer x and y, both set by the constructor.
 */
using UnityEngine;


public struct Vector2I 
{
	public int x;
	public int y;
	
	public Vector2I( int __x, int __y )
	{
		x = __x;
		y = __y;
	}
}
