/*
 * Web Facebook login that builds a score-sorted friend list through a chain of three requests. The
 * first asks the Graph API for the player's games. The second fetches scores for the app users.
 * The third fetches picture URLs. If the first or second request fails, the chain stops early and
 * calls the handler on whatever list exists then. The last step sorts the entries, fills the user
 * list and marks the player as self. Being authorised here just means being initialised:
 * PerformLogIn initialises if needed and reports success, and PerformLogOut clears both the flag
 * and the users.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FacebookWeb : FacebookBase
{
    private bool _isInitialized  = false;

    public override void Init ( string __appID ) 
    {
        _isInitialized = true;
    }
    
    protected override void FetchApplicationUsersFromServer(FacebookDelegate __handler) 
    {
        StartCoroutine(CorLogIn(__handler));
    }
    
    private IEnumerator CorLogIn(FacebookDelegate __handler)
    {
        // If the object is not initialised, the coroutine ends without calling the handler, so a
        // pending login callback never fires.
        if (!_isInitialized) yield break;

        WWW request = new WWW("https://graph.facebook.com/" + FBManager.GetInstance().SELF_UID + "/games?access_token=" + AppConstants.ApplicationId + "|" + AppConstants.ApplicationSecret);
        yield return request;

        // Users are cleared before the error check, so a failed request leaves an empty list when
        // the handler runs.
        ClearUsers();

        // Token expired
        if (!String.IsNullOrEmpty(request.error))
        {
            if(__handler != null) __handler();
        }
        else
        {
            BuildUserList (request.text);

            // The coroutine waits for the rest of the chain, and the handler runs once, from
            // whichever step ends the chain.
            yield return StartCoroutine(FetchApplicationUsersFromServerHelper(__handler));
        }
    }

    protected override void PerformLogIn(bool __allowAutoLogin) 
    {
        // Initialising here means OnAuthorized always gets true, so the fetch chain always starts.
        if (!_isInitialized) Init(AppConstants.ApplicationId);
        OnAuthorized(_isInitialized);
    }
    
    protected override void PerformLogOut() 
    {
        // The next login will set the flag again through Init.
        _isInitialized = false;
        ClearUsers();
    }

    protected override void PerformGraphRequest(string __feed, string __httpMethod, Dictionary<string, string> __params)
    {
    }

    public override bool IsAuthorized()
    {
        return _isInitialized;
    }

    private void BuildUserList( string __source )
    {
        // Empty or null response text is skipped, so nothing is logged or parsed.
        if (string.IsNullOrEmpty (__source)) return;

        Debug.Log ("Source:" + __source);
        ReadAppUsers (__source);
    }

    private IEnumerator FetchApplicationUsersFromServerHelper(FacebookDelegate __handler)
    {
        // The same query string is used for the score request and the picture request.
        string __queryString = ConstructQueryString( AppUserIDs );
        string __dataRequest = ConstructScoreURL() + "?" + __queryString;

        WWW request = new WWW(__dataRequest);
        yield return request;

        // Scores not available
        if (!String.IsNullOrEmpty(request.error))
        {
            if (__handler != null) __handler();
            yield break;
        }
        
        BuildUserList(request.text);
        
        yield return StartCoroutine(FetchPictureURL(__queryString, __handler));
    }

    private IEnumerator FetchPictureURL(string __queryString, FacebookDelegate __handler)
    {
        string __url = ConstructPictureURL() + "?" + __queryString;
        
        WWW request = new WWW(__url);
        yield return request;
        
        List<ScoreEntry> __scoreEntries = new List<ScoreEntry>();
        // If the decoded response is not a Hashtable, for example after a failed request, every
        // pictureURL stays null but the entries are still built.
        Hashtable __pictures = JSON.JsonDecode(request.text) as Hashtable;
        
        AppUser[] __appUsers = AppUserIDs;
        for(int __key = 0 ; __key < __appUsers.Length ; __key++)
        {
            ScoreEntry __entry = new ScoreEntry();
            __entry.uid = __appUsers[__key].FBID;
            __entry.name = __appUsers[__key].NAME;
            __entry.score = __appUsers[__key].SCORE;
            // Pictures are looked up by user ID, and each one needs a "url" string. A missing
            // entry leaves that picture null.
            Hashtable __picture = __pictures == null ? null : __pictures[__entry.uid] as Hashtable;
            __entry.pictureURL = __picture == null ? null : __picture["url"] as string;
            __entry.highLight = (__entry.uid == AppConstants.UID);
            
            __scoreEntries.Add(__entry);
        }
        
        // Sorts by score, highest first. For scores 120 and 300 the comparison gives 180, so 300
        // comes first.
        __scoreEntries.Sort(delegate(ScoreEntry e1, ScoreEntry e2) { return e2.score - e1.score; });
        
        // The list built by the earlier steps is replaced by the sorted entries.
        ClearUsers();

        for (int __key = 0 ; __key < __scoreEntries.Count ; __key++)
        {
            User __user         = new User();
            __user.uid          = __scoreEntries[__key].uid;
            __user.name         = __scoreEntries[__key].name;
            __user.pictureURL   = __scoreEntries[__key].pictureURL;
            __user.score        = __scoreEntries[__key].score;
            __user.isMe         = __scoreEntries[__key].highLight;
            
            // If no entry matches AppConstants.UID, _self stays at 0, which ClearUsers set.
            if(__user.uid == AppConstants.UID) _self = __key;
            
            _users.Add(__user);
        }
        
        if (__handler != null) __handler();
    }
    
    public class ScoreEntry 
    {
        public string   uid;
        public string   name;
        public int      score;
        public string   pictureURL;
        public bool     highLight = false;
    }
}
