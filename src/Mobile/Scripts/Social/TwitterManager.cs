/*
 * Creates the platform's Twitter component on first use, on the same persistent object as the
 * Facebook one, and initializes it. Reading Twitter therefore creates the Facebook component
 * first. Login, logout and user-name queries go to that component.
 */
using UnityEngine;

public static class TwitterManager
{
	private static TwitterBase _twitter = null;

	public static TwitterBase Twitter
	{
		get
		{
			if (_twitter == null)
			{
				// The native binding calls back the object "Facebook" (TwitteriOSDevice.Init)
				GameObject __go = PlatformHelper.Facebook.gameObject;

				_twitter = (TwitterBase)__go.AddComponent(PlatformHelper.PlatformType(typeof(TwitteriOSDevice), typeof(TwitterWeb), typeof(TwitterDefault)));
				_twitter.Init();
			}
			return _twitter;
		}
	}

	// Null until logged in
	public static string TwitterUsername()
	{
		return Twitter.IsLoggedIn() ? Twitter.GetUserName() : null;
	}

	public static void TwitterLogin(TwitterBase.TwitterDelegate __handler)
	{
		Twitter.LogIn(__handler);
	}

	public static void TwitterLogout()
	{
		Twitter.LogOut();
	}
}
