using System;
using UnityEngine;

public static class PlatformHelper
{
	private static FacebookBase _facebook = null;

	// The platform's implementation: the iOS binding, the web player's Graph requests, or the default one
	public static Type PlatformType(Type __iOS, Type __web, Type __default)
	{
		switch (Application.platform)
		{
			case RuntimePlatform.IPhonePlayer:     return __iOS;
			case RuntimePlatform.WindowsWebPlayer:
			case RuntimePlatform.OSXWebPlayer:
			case RuntimePlatform.WebGLPlayer:      return __web;
			default:                               return __default;
		}
	}

	public static FacebookBase Facebook
	{
		get
		{
			if (_facebook == null)
			{
				GameObject __go = new GameObject("Facebook");
				UnityEngine.Object.DontDestroyOnLoad(__go);

				_facebook = (FacebookBase)__go.AddComponent(PlatformType(typeof(FacebookiOSDevice), typeof(FacebookWeb), typeof(FacebookDefault)));
				_facebook.Init(AppConstants.ApplicationId);
			}
			return _facebook;
		}
	}

	// The menu's Facebook button: logs out while the session is authenticated
	public static void FacebookLogin()
	{
		if (FacebookScoreManager.instance.sessionAuthenticated)
			FacebookScoreManager.instance.LogOut();
		else
			Facebook.LogIn(FacebookScoreManager.instance.OnLoginComplete);
	}
}
