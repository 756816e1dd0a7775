/*
 * Offline Facebook implementation. Login always succeeds. After a one-second pause it fills five
 * users, the first marked as the player, gives each a random score, waits another 1.5 seconds, and
 * then marks itself authorised and calls the completion handler. Graph requests are only logged,
 * and Init takes no action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FacebookDefault : FacebookBase
{
    private bool _isAuthorized = false;

    public override void Init ( string __appID ) 
    {
        // Nothing to do
    }

	protected override void FetchApplicationUsersFromServer(FacebookDelegate __handler) 
    {
        StartCoroutine(CorLogIn(__handler));
	}
	
	private IEnumerator CorLogIn(FacebookDelegate __handler)
	{
        yield return new WaitForSeconds (1.0f);

        ClearUsers();

        // Added first and marked authorised, so this user is index 0, and _self is 0.
        AddUser (true, "100000000000001", "Test Player", FBManager.GetInstance().PICTURE_URLS[0]);

        AddUser (false, "100000000000002", "Sample Friend", FBManager.GetInstance().PICTURE_URLS[3]);
        AddUser (false, "100000000000003", "Demo Buddy", FBManager.GetInstance().PICTURE_URLS[4]);
        AddUser (false, "100000000000004", "Guest Rival", FBManager.GetInstance().PICTURE_URLS[1]);
        AddUser (false, "100000000000005", "Mock Opponent", FBManager.GetInstance().PICTURE_URLS[2]);

        // The integer Random.Range excludes its upper bound, so each score falls between 50 and
        // 499.
        _users[0].score = UnityEngine.Random.Range (50, 500);
        _users[1].score = UnityEngine.Random.Range (50, 500);
        _users[2].score = UnityEngine.Random.Range (50, 500);
        _users[3].score = UnityEngine.Random.Range (50, 500);
        _users[4].score = UnityEngine.Random.Range (50, 500);

        yield return new WaitForSeconds (1.5f);


        // The flag is set only after the list is filled, so IsAuthorized stays false for the whole
        // 2.5-second delay.
        _isAuthorized = true;
        if (__handler != null) __handler();
	}

	protected override void PerformLogIn(bool __allowAutoLogin) 
    {
        // The auto-login flag is ignored, and authorisation succeeds at once, which starts the
        // delayed fill.
        OnAuthorized(true);
	}

	protected override void PerformLogOut() 
    {
		// Logging out clears only the flag. The fake users stay in the list.
		_isAuthorized = false;
	}

	protected override void PerformGraphRequest(string __feed, string __httpMethod, Dictionary<string, string> __params)
	{
        UnityEngine.Debug.Log ("Facebook Graph Request: " + __feed);
	}

    public override bool IsAuthorized()
    {
        return _isAuthorized;
    }
}
