using UnityEngine;

public class TwitteriOSDevice : TwitterBase
{
    private bool   _initialized = false; 

#if UNITY_ANDROID
    private IAPStore _store = null;
#endif

	// Use this for initialization
	public override void Init ()
	{
#if UNITY_IOS
        if (FBBinding.isTwitterSessionValid ())
        {
            Debug.Log ("Twitter Session is OK");
        }
        else
        {
            Debug.Log ("Twitter Session is NOT OK");
        }

        _initialized = true;
        FBBinding.AddTwitterLoginSuccessFunction ( "Facebook" , "OnLoginSuccess" );  
        FBBinding.AddTwitterLoginFailFunction    ( "Facebook" , "OnLoginFail" );  
        
        FBBinding.AddTwitterPostFailedFunction ("Facebook", "OnPostFailed");
        FBBinding.AddTwitterPostSuccessFunction ("Facebook", "OnPostSuccess");
#endif
#if UNITY_ANDROID
        _store = GameObject.FindObjectOfType(typeof(IAPStore)) as IAPStore;
        if(_store != null) _initialized = true;
#endif
	}

	protected override void PerformLogIn ( )
	{
#if UNITY_IOS
        FBBinding.twitterLogin ();
#endif
#if UNITY_ANDROID
        _store.LogInTwitter(true, AppConstants.TwitterMessage);
#endif
    }

	protected override void PerformLogOut ()
	{
#if UNITY_ANDROID
        _store.LogInTwitter(false, "");
#endif
    }

	protected override void PerformPostMessage ( string __message  )
	{
#if UNITY_IOS
        FBBinding.twitterPost (__message);
#endif
#if UNITY_ANDROID
        _store.TwitSelf(__message);
#endif
    }

	public override bool IsLoggedIn ()
	{
		return _initialized;
	}

	public override string GetUserName ()
	{
		return string.Empty;
	}

#if UNITY_IOS
    //Callback when login fail
    private void OnLoginFail(string __error)
    {  
    }  
    
    //Callback when login success
    private void OnLoginSuccess()
    { 
        PerformPostMessage (AppConstants.TwitterMessage);
    }  

    private void OnPostFailed(string __error)
    {
    }
    private void OnPostSuccess()
    {
    }
#endif
}
