/*
 * Unity component that declares two string identifier lists, a cap constant of 20, a static
 * instance and a static message flag. It also has lifecycle callbacks, handlers named for Game
 * Center authentication, logout, load, report and reset outcomes, and static entry points for
 * reporting and resending achievements.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementManager : MonoBehaviour
{
	const int MAX_CACHED_COUNT = 20;
	
	/// <summary>
	/// Both lists start as null rather than empty, so any code that adds to them has to create them
	/// first.
	/// </summary>
	private List<string> __reportedAchievements = null;
	private List<string> __cachedAchievements = null;
	
	private static bool _didShowMessage;
	
	public AchievementManager ()
	{
	}

	private static AchievementManager _instance = null;

	public static void Init ()
	{
	}

	public void Awake ()
	{
	}
	
	protected void OnEnable()
	{
	}
	
	protected void OnDisable()
	{
	}
	
	public void OnDestroy ()
	{
	}
	
	private void OnPlayerAuthenticated ()
	{
	}
	private void OnPlayerAuthenticateFailed (string __error)
	{
	}

	private void OnPlayerLoggedOut ()
	{
	}

	private void OnAchievementsLoaded (List<GameCenterAchievement> __achievements)
	{
	}

	private void OnLoadAchievementsFailed (string __error)
	{
	}
	
	private void OnReportAchievementFinished (string __identifier)
	{
	}
	
	private void OnReportAchievementFailed (string __error)
	{
	}
		
	private void OnResetAchievementsFinished ()
	{
	}
	
	private void OnResetAchievementsFailed (string __error)
	{
		
	}
	
	private void ReportCachedAchievements ()
	{
	}
	
	private void DoReportAchievement (string __identifier)
	{
	}
	
	public static void ReportAchievement(string __identifier)
	{
	}
	
	public static void ResendCachedAchievements ()
	{
	}
	
	/// <summary>
	/// Its (bool, string) parameters match GameService.ReportHandler, so it fits where that
	/// delegate is expected.
	/// </summary>
	private static void OnAchievementReport( bool __success, string __key )
	{
	}
}
