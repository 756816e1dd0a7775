/*
 * BaseSetup subclass with a version constant, a static tutorial flag that starts false, and static
 * entry points for the tutorial, the game and game combos.
 */
using UnityEngine;

public class GameSetup : BaseSetup
{
	public const string version = "1.0";
	
	public GameSetup ()
	{
	}
	
	public static bool tutorial = false;
	
	public static void BeginTutorial ()
	{
	}

	public static void BeginGame ()
	{
	}
	
	public static void SetupGameCombos ()
	{
	}
}
