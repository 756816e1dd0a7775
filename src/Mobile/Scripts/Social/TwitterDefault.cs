/*
 * Offline Twitter implementation. Login succeeds only after Init, posts are written to the log,
 * and the user name is a fixed string.
 */
using UnityEngine;

public class TwitterDefault : TwitterBase
{
    private string _userName    = "TEST PLAYER";
    private bool   _initialized = false; 
    private bool   _isLoggedIn = false;

	// Use this for initialization
	public override void Init ()
	{
		_initialized = true;
	}

	protected override void PerformLogIn ( )
	{
        _isLoggedIn = _initialized;
        // Completion is reported synchronously, so the login handler runs before LogIn returns.
        OnLoginComplete (_isLoggedIn);
	}

	protected override void PerformLogOut ()
	{
        _isLoggedIn = false;
	}

	protected override void PerformPostMessage ( string __message  )
	{
		UnityEngine.Debug.Log ("Tweeting: " + __message);
	}

	public override bool IsLoggedIn ()
	{
		return _isLoggedIn;
	}

	public override string GetUserName ()
	{
		return _userName;
	}
}
