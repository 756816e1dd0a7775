using UnityEngine;

public static class GameService
{
	public delegate void ReportHandler (bool __success, string __passThrough);
	
	#region SALT
	public static string salt = null;
	#endregion
	
	private class UserData
	{
		public string id_facebook = null;
		public string id_twitter = null;
		public string id_gamecenter = null;
		public string id_ios = null;
		public string id_android = null;
		public string id_supplied = null;
		public string devicetype;
		public string deviceinfo;
	}
	
	private class ScoreReport : UserData
	{
		public int score;
		public int duplicate;
		
		public ScoreReport (int __score, bool __duplicate)
		{
			score = __score;
			duplicate = (__duplicate ? 1 : 0);
			salt = SystemInfo.deviceUniqueIdentifier;
			
			#if UNITY_IPHONE
				devicetype = "ios";
				deviceinfo = SystemInfo.deviceModel;
			#elif UNITY_ANDROID
				devicetype = "android";
				deviceinfo = SystemInfo.deviceModel;
			#else
				devicetype = "notdefined";
				deviceinfo = SystemInfo.deviceModel;
			#endif
		}
		
		private ScoreReport ()
		{
		}
	}
	
	public static void ReportScore (int __score, bool __isDuplicate)
	{	
	}
	
	private static void UpdatePending (ScoreReport __new)
	{
	}
	
	private static void ClearPending ()
	{
	}
	
	private static void EnqueueCache (ScoreReport __report)
	{
	}
	
	public static void ReportEvent (string __type, string __data1, string __data2, string __data3)
	{
	}

	public static void ReportEvent (string __type, string __data1, string __data2, string __data3, ReportHandler __handler, string __passThrough)
	{	
	}
	
	public static void Init ()
	{
	}
	
	private static string uniqueServerIdentifier { 
		set { }
	}
}
