/*
 * Web Twitter implementation. Login succeeds once Init has run and completes straight away.
 * Posting starts a coroutine that URL-escapes the message, sends it as a "status" form field in a
 * POST to the statuses/update endpoint, and logs any error.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TwitterWeb : TwitterBase
{
    private string _userName    = "";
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
        OnLoginComplete (_isLoggedIn);
    }
    
    protected override void PerformLogOut ()
    {
        _isLoggedIn = false;
    }
    
    protected override void PerformPostMessage ( string __message  )
    {
        StartCoroutine(PostMessage(__message));
    }

    public override bool IsLoggedIn ()
    {
        return _isLoggedIn;
    }

    public override string GetUserName ()
    {
        return _userName;
    }
    
    private IEnumerator PostMessage ( string __message )
    {
        string __url = "https://api.twitter.com/1.1/statuses/update.json";
        
        // Escaping keeps characters such as & and = in the message from breaking the form body.
        __message   = WWW.EscapeURL (__message);

        string __postData = "status=" + __message;

        // Passing a body to WWW makes this request a POST.
        WWW www = new WWW(__url, Encoding.UTF8.GetBytes(__postData));
        
        // Wait for download to complete
        yield return www;
        
        if(www.error != null)
        {
            Debug.LogError("Error posting tweet: " + www.error + '\n' + "www Text: " + www.text);
        }
    }
}
