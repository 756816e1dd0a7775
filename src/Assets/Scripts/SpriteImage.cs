/*
 * Gives the material of the Renderer on the same object.
 */
using UnityEngine;

public class SpriteImage : MonoBehaviour
{
	public Material material
	{
		get { return GetComponent<Renderer>().material; }
	}
}
