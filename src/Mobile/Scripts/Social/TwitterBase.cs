/*
 * Shared base for the Twitter implementations of each platform. LogIn stores a handler and calls
 * the subclass's PerformLogIn. The subclass reports back through OnLoginComplete, which calls the
 * handler once whatever the success value.
 */
using UnityEngine;

public abstract class TwitterBase : MonoBehaviour
{
	// Singleton.
	private static TwitterBase _instance = null;

    // Handlers
    private TwitterDelegate _loginHandler = null;

	public delegate void TwitterDelegate();

	#region Platform dependent
	public abstract void Init ();
	protected abstract void PerformLogIn ();
	protected abstract void PerformLogOut ();
	protected abstract void PerformPostMessage (string __message);
	public abstract bool IsLoggedIn();
	public abstract string GetUserName ();
	#endregion

	#region Auth Methods
	// Log In
	public void LogIn (TwitterDelegate __handler)
	{
        _loginHandler = __handler;
		PerformLogIn ();
	}
	public void LogOut ()
	{
		PerformLogOut ();
	}
	protected void OnLoginComplete (bool __success)
	{
        // The handler is cleared before it is called, so it fires at most once for each LogIn.
        TwitterDelegate __handler = _loginHandler;
        _loginHandler             = null;
        
        if (__handler != null) __handler();
	}
	#endregion
}
