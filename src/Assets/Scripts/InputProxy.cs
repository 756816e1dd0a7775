/*
 * Plain class with one static flag, false until set, shared by every reader.
 */
using UnityEngine;

public class InputProxy
{
	public static bool enabled = false;
}
