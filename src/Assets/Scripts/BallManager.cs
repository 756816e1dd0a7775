/*
 * Unity component with three modes (Game, Tutorial, Demo). It holds the Ball array, spawn buttons,
 * combo and fail message components, a list of BallCombo entries, score text and bounce and grid
 * settings. It also tracks running, game-over, duration and combo-check timing state.
 * SetSpawnButtons, SetComboMessages, SetFailMessages, ClearCombos and AddCombo take its buttons,
 * messages and combos, and RegisterBounce takes a ball index, side and swipe.
 */
using UnityEngine;
using System.Collections.Generic;

public class BallManager : MonoBehaviour
{
	public enum Mode
	{
		Game,
		Tutorial,
		Demo
	}
	
	/// <summary>
	/// Seconds: 30, 600 = 10 × 60 and 1800 = 30 × 60.
	/// </summary>
	const float ACHIEVEMENT_HALF_MINUTE = 30f;
	const float ACHIEVEMENT_TEN_MINUTES = 600f;
	const float ACHIEVEMENT_THIRTY_MINUTES = 1800f;
	
	public InputButton[] spawnButtons;
	private static BallManager _instance;
	public float bounceHeight = 8f;
	public float bounceDistanceHigh = 10.8f;
	public float grid = 1.2f;
	public float gridOffset = 1f;
	public Mode mode = Mode.Game;
	public bool allowTwoBalls;
	
	private int _balls;
	private int _score;
	private List<BallCombo> _combos;
	
	public Ball[] balls;
	private ComboMessage[] messages;
	private FailMessage[] failMessages;
	public TextMesh scoreText;
	private Transform prevMessage;
	private bool running = false;
	private bool gameOver = false;
	float initialSpawnBallsWindow = 1f;
	bool startWithLeftBall;
	bool startWithRightBall;
	
	int spawnBall = 0;
	int prevAlive = 0;
	private float _comboCheckTime;
	private float _comboCheckInterval;
	private int _lastCombo;
	private float _duration;
	private bool _usedLeftBall;
	private bool _usedRightBall;
	
	protected int score {
		set {
		}
	}
	
	protected void Awake ()
	{
	}					
	
	public void Reset ()
	{
	}
	
	/// <summary>
	/// Matches GameService.ReportHandler's (bool, string) shape, so it can serve as a ReportEvent
	/// callback.
	/// </summary>
	private void OnRegisteredClientVersion (bool __success, string __passTrough)
	{
	}
	
	protected void Start ()
	{
	}

	/// <summary>
	/// Same (int, int, Vector2I) parameter shape as BallCombo.RegisterBall.
	/// </summary>
	public void RegisterBounce (int __ballIndex, int __side, Vector2I __swipe)
	{	
	}
	
	protected void FixedUpdate ()
	{
	}
	
	protected void Update ()
	{
	}
	
	public void DemoCombo (BallCombo __combo)
	{
	}
	
	private void OnDemoComboComplete (BallCombo __combo)
	{
	}
	
	private void ShowMessage (string __msg)
	{
	}
	
	private void ShowFailMessage (string __msg)
	{
	}
	
	public void UpdateComboCheckTime (float __time, float __interval)
	{
	}
	
	public void AddLeftBall ()
	{
	}
	
	public void AddRightBall ()
	{
	}
	
	private void SpawnBall (int __index)
	{
	}
		
	private void SpawnBall ()
	{
	}
	
	public void ForceSpawnBall ()
	{
	}
	
	private void DisableBalls ()
	{
	}
	
	public void SetSpawnButtons (InputButton __left, InputButton __right)
	{
	}
	
	public void SetComboMessages (ComboMessage[] __messages)
	{
	}
	
	public void SetFailMessages (FailMessage[] __messages)
	{
	}
	
	public void ClearCombos ()
	{
	}
	
	public void AddCombo (BallCombo __combo)
	{
	}
	
	public void SetBallsPauseStatus (bool __paused)
	{
	}
}
