/*
 * Keeps the running score and caught-coin count in one instance, created on first access, along
 * with a texture loaded from Resources.
 */
using UnityEngine;

public class Game
{
	private static Game _instance = null;

	public int     currentScore = 0;
	public int     coinsCatched = 0;

	// Missing art: a blank placeholder
	public Texture SPRITES_TEXTURE = (Texture2D)Resources.Load("Sprites");

	public static Game Instance
	{
		get
		{
			if (_instance == null) _instance = new Game();
			return _instance;
		}
	}
}
