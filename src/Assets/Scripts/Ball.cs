/*
 * Unity component for one ball: six configurable key codes, a trail template and its instance, a
 * swipe handler, pause flags, a combo history, left and right active indicators, graphic and
 * shadow transforms and danger values. It also keeps private bounce, history and going-down event
 * flags. Positions pass to a BallMotion component on the same GameObject, and sync can link
 * another Ball.
 */
using UnityEngine;
using System;

public class Ball : MonoBehaviour
{
	/// <summary>
	/// Heights named for the going-down event: 3 for a high bounce, 0.5 for a low one.
	/// </summary>
	const float DOWN_EVENT_HIGHBOUNCE_HEIGHT = 3f;
	const float DOWN_EVENT_LOWBOUNCE_HEIGHT = 0.5f;

	public KeyCode kcUp;
	public KeyCode kcLeft;
	public KeyCode kcDown;
	public KeyCode kcRight;
	public KeyCode kcUpRight;
	public KeyCode kcUpLeft;
	public bool offsetHorizontally;
	public TrailRenderer trail;
	private TrailRenderer _trailInstance;
	public Action<Ball> swipeHandler;
	public bool lockCurrentSwipe = false;
	public bool pause = false;
	/// <summary>
	/// Static, so one value covers every Ball, unlike the per-instance pause above.
	/// </summary>
	public static bool pauseAll = false;
	public ComboHistory history;
	public Hideable leftActiveIndicator;
	public Hideable rightActiveIndicator;
	public Material swipeIndicator;
	public Transform graphic;
	public Transform shadow;
	public int swipeOrigin = 0;
	public float dangerShake = 0f;
	
	private bool bounce = false;
	private bool bounceHigh = false;
	private bool _dead = false;
	private float danger = 0f;
	public Ball sync = null;
	private float _nextGroundTime = 0f;
	private bool pushEmptyHistoryOnTop;
	private bool updateHistory = false;
	private bool skipNextHistoryPush = false;
	private float shakeVelocity = 0f;

	private bool eventGoingDownSent = false;
	private float eventGoingDownHeight = 0f;
	private bool eventAllowSwipeSent = false;
	private int _historyLimit;
	/// <summary>
	/// Static, so all balls share one texture.
	/// </summary>
	private static Texture2D _white;
	
	protected void OnEnable ()
	{	
	}

	public void Reset ()
	{

	}

	protected void OnDisable ()
	{
	}

	protected void Start ()
	{
	}

	protected void FixedUpdate ()
	{
        	
	}
	
	private void Kill ()
	{
	}
	
	private void UpdateComboHistory ()
	{
		
	}
	
	private void ShowKeyboardIcon () 
	{
	}

	protected void Update ()
	{
	}
	
	public void UpdateActiveIndicators ()
	{
	}
	
	private void OnSwipe (InputSwipe.Swipe swipe)
	{
	}
	
	private void HandleKeyboardInput ()
	{
	}
	
	public void SetAutoSwipes (Vector2[] __swipes, bool __hasSyncingFirstFrame)
	{
		
	}

	public void ClearAutoSwipes ()
	{

	} 
	
	public void SetSimPosition (Vector2 pos)
	{
		// Looks BallMotion up on each call; without one on this GameObject, GetComponent returns
		// null and the call throws NullReferenceException.
		GetComponent<BallMotion>().SetPosition(pos);
	}
	
	public bool dead {
		set {
		}
	}

	public void SetHistoryLimit (int __limit)
	{

	}
}
