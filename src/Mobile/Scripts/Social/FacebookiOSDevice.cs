using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FacebookiOSDevice : FacebookBase
{
    private bool _isInitialized = false;
    private bool _isAuthorized = false;
    public override void Init ( string __appID ) 
    {
        _isInitialized = true; 

#if UNITY_IOS
        FBBinding.initFacebook ( __appID );

        FBBinding.AddDialogFailFunction  ( "Facebook" , "OnDialogFail");       
        FBBinding.AddDialogCancelFunction( "Facebook" , "OnDialogCancel");        
        FBBinding.AddDialogCompletedFunction( "Facebook" , "OnDialogCompleted");

        if (!FBBinding.isSessionValid ())
        {
            FBBinding.logout();

            Debug.Log("---Session is not valid..---");
            string[] __permissions = new string[]{
                FB.Perm.user_friends,
                FB.Perm.publish_actions,
                FB.Perm.email
            };   
                 
            FBBinding.loginWithReadPermissions(__permissions);    
        } 

        FBBinding.AddLoginSuccessFunction ( "Facebook" , "OnAuthSuccess" );  
        FBBinding.AddLoginFailFunction    ( "Facebook" , "OnAuthFail" );    
#endif
    }
    
    protected override void FetchApplicationUsersFromServer(FacebookDelegate __handler) 
    {
        StartCoroutine(CorLogIn(__handler));
    }
    
    private IEnumerator CorLogIn(FacebookDelegate __handler)
    {
        if (!_isInitialized) yield break;

        WWW request = new WWW("https://graph.facebook.com/" + FBManager.GetInstance().SELF_UID + "/games?access_token=" + AppConstants.ApplicationId + "|" + AppConstants.ApplicationSecret);
        yield return request;

        ClearUsers();

        // Token expired
        if (!String.IsNullOrEmpty(request.error))
        {
            FBManager.GetInstance()._userLogedInBefore = false;
            if(__handler != null) __handler();
        }
        else
        {
            BuildUserList (request.text);

            if (__handler != null) __handler();
        }
    }

    protected override void PerformLogIn(bool __allowAutoLogin) 
    {
    }
    
    protected override void PerformLogOut() 
    {
        FBManager.GetInstance()._userLogedInBefore = false;
        _isAuthorized = false;
        FBBinding.logout();
    }

    protected override void PerformGraphRequest(string __feed, string __httpMethod, Dictionary<string, string> __params)
    {
    }

    public override bool IsAuthorized()
    {
        return _isAuthorized;
    }

    private void OnAuthSuccess()
    {
        _isAuthorized = true;
        OnAuthorized (true);
    }

    private void OnAuthFail(string __error)
    { 
        OnAuthorized (false);
    }

    private void OnDialogFail(string __error)
    {
        OnAuthorized (false);
    }

    private void OnDialogCancel()
    {
        OnAuthorized (false);
    }

    private void OnDialogCompleted()
    {
        GameController.Instance.acceptFacebookGift = true;

        OnAuthorized (true);
    }

    private void BuildUserList( string __source )
    {
        if (string.IsNullOrEmpty (__source)) return;

        Debug.Log ("Source:" + __source);
    }
}
