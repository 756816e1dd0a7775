/*
 * Reads the screen resolution into both refs and logs a 1024-high virtual size.
 */
using UnityEngine;

public static class PlayerInfo 
{
	public static void screenToVirtual( ref int __width, ref int __height )
	{
		__width = Screen.currentResolution.width;
		__height = Screen.currentResolution.height;
		
		float h = 1024;
		float w;
		
		// Integer arithmetic: 1920x1080 gives 1024*1920/1080 = 1820, logged as 1820x1024.
		if (__width > __height)
			w = (1024 * __width / __height);
		else
			w = (1024 * __height / __width);
		
		Debug.Log( w + "x" + h );
	}
};
