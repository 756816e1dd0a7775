/*
 * Demo handler for UI callbacks: flags and counters, instance and static, are written through
 * set-only properties, the toggle methods log the matching flag, the Increase methods add one to a
 * counter, and swipes from InputSwipe are logged while the object lives.
 */
using UnityEngine;

public class GUIDemo : MonoBehaviour 
{	
	private bool _toggleButton = false;
	public bool toggleButton
	{
		set{ _toggleButton = value; }
	}		

	private static bool _staticToggleButton = false;
	public static bool staticToggleButton
	{
		set{ _staticToggleButton = value; }
	}

	private int _demoValue = 0;
	public int demoValue
	{
		set{ _demoValue = value; }
	}

	private static int _staticDemoValue = 0;
	public static int staticDemoValue
	{
		set{ _staticDemoValue = value; }
	}

	public void OnToggleButton ()
	{
		if ( _toggleButton )
		{
			Debug.Log( "Toggle on" );
		}
		else
		{
			Debug.Log( "Toggle off" );
		}
	}

	public static void OnStaticToggleButton ()
	{
		if ( _staticToggleButton )
		{
			Debug.Log( "Static toggle on" );
		}
		else
		{
			Debug.Log( "Static toggle off" );
		}
	}

	public void IncreaseDemoValue ()
	{
		_demoValue ++;
	}

	public static void IncreaseStaticDemoValue ()
	{
		_staticDemoValue ++;
	}
	
	public void Start ()
	{
		InputSwipe.startSwipe += OnSwipe;
	}

	public void OnDestroy ()
	{
		// Unsubscribing matters because startSwipe is static and would otherwise keep calling
		// OnSwipe on a destroyed object.
		InputSwipe.startSwipe -= OnSwipe;
	}

	private void OnSwipe ( InputSwipe.Swipe __swipe )
	{
		Debug.Log( "Swipe detected: " + __swipe.ToString() );
	}
}
