/*
 * A component holding a nested Sprite class that has no members.
 */
using UnityEngine;

public class SpriteSet : MonoBehaviour
{
	public class Sprite
	{
	}
}
