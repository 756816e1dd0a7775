/*
 * Shared base for the Facebook implementations of each platform. Subclasses supply authorisation,
 * fetching the user list and log-out. The login flow runs like this: LogIn stores a handler and
 * calls PerformLogIn. The subclass reports back through OnAuthorized. On success the user list is
 * fetched, with OnLoginComplete as its callback, and that callback runs the stored handler once.
 * Subclasses rebuild the user list with ClearUsers followed by AddUser, and the index of the
 * logged-in player is tracked in _self. PostMessage builds a feed dialog from whichever optional
 * fields are not null.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class FacebookBase : MonoBehaviour
{
	// Event handler delegate.
	public delegate void FacebookDelegate();
	
	// Singleton.
	private static FacebookBase _instance = null;

    // Status
    protected int _self = 0;

    // User permissions
    protected List<FacebookBase.User> _users;
    protected FacebookBase.User[]     _emptyUserList;

    // Handlers
    private FacebookDelegate _loginHandler = null;

    #region User

    // Facebook User Class
    public class User
    {
        public string uid;
        public string name;
        public string first_name;
        public string middle_name;
        public string last_name;
        public string pictureURL;
        public int    score;
        public bool   isMe;

        public User() {}
        public User( string __uid, string __name, string __first_name, string __middle_name, string __last_name, string __pictureURL)
        {
            uid         = __uid;
            name        = __name;

            first_name  = __first_name;
            middle_name = __middle_name;
            last_name   = __last_name;
            
            pictureURL  = __pictureURL;
        }
    }
    #endregion

    #region Platform dependent
    public abstract bool IsAuthorized();
	public abstract void Init(string __appID);
	protected abstract void FetchApplicationUsersFromServer(FacebookDelegate __handler);
	protected abstract void PerformLogIn(bool __allowAutoLogin);
	protected abstract void PerformLogOut();
	protected abstract void PerformGraphRequest(string __feed, string __httpMethod, Dictionary<string, string> __params);
    #endregion

    #region User Methods

    public User[] users
    {
        // Callers get a copy, or an empty array before any ClearUsers, so they cannot change the
        // internal list.
        get { return _users == null ? new User[0] : _users.ToArray(); }
    }

    protected void ClearUsers()
    {
        // This must run before AddUser, because _users is null until then. It also resets the self
        // index to the first slot.
        _self = 0;
        _users = new List<User>();
    }

    protected void AddUser( bool __authorizedUser, string __uid, string __name, string __pictureURL)
    {
        // The first, middle and last name fields are left empty. Score stays 0 until a subclass
        // sets it.
        _users.Add(new User(__uid, __name, "", "", "", __pictureURL));

        if (__authorizedUser)
        {
            // If more than one user is added as authorised, _self points to the last one, and
            // earlier ones keep isMe set.
            _self = _users.Count - 1;
            _users [_self].isMe = true;
        }
    }
    #endregion

    #region Auth Methods

    // Log In
    public void AutoLogin()
    {
    }
    public void LogIn(FacebookDelegate __handler)
    {
        _loginHandler = __handler;
        PerformLogIn(false);
    }
    public void LogInAutomatically(FacebookDelegate __handler)
    {
        _loginHandler = __handler;
        PerformLogIn(true);
    }
    public void LogOut()
    {
        PerformLogOut();
    }
    protected void OnAuthorized(bool __success)
    {
        // On failure the handler is called but left stored, unlike the success path through
        // OnLoginComplete, which clears it.
        if (__success)
        {
            FetchApplicationUsersFromServer(OnLoginComplete);
        }
        else
        {
            if (_loginHandler != null) _loginHandler();
        }
    }
    protected void OnLoginComplete()
    {
        // The handler is cleared before the call, so it fires once. A handler that starts another
        // login keeps the handler it has just set.
        FacebookDelegate __handler = _loginHandler;
        _loginHandler              = null;

        if (__handler != null) __handler();
    }

    #endregion
	
	#region Post methods
	// Post
	public void PostMessage(string __user, string __name, string __link, string __caption, string __description, string __userMessage, string __image)
	{
		Dictionary<string, string> __params = new Dictionary<string, string>();
		// Null arguments are left out of the dialog parameters instead of being sent as empty
		// values.
		if (__name != null)        __params["name"]        = __name;
		if (__link != null)        __params["link"]        = __link;
		if (__caption != null)     __params["caption"]     = __caption;
		if (__description != null) __params["description"] = __description;
		if (__image != null)       __params["picture"]     = __image;
		
		FBBinding.ShowFeedDialog(__params);
	}
	#endregion
}
