/*
 * Unity component for the game's screens. It holds GameObject roots for game, pause, game over,
 * tutorial over, tweet and post, a Hideable array for each of four control sets, and share and
 * sync buttons. It also keeps green and red key icons, key images and labels, two combo history
 * image slots, score and share texts and Twitter icons. Static methods for tutorial, spawn and
 * keyboard keys and for opening or cancelling the post and tweet screens sit beside a static
 * _Instance field. Public On...Button methods are named as button handlers.
 */
using UnityEngine;
using System;

public class GUILogic : MonoBehaviour
{
	public GameObject gameOver;
	public GameObject pause;
	public GameObject game;
	public GameObject tutorialOver;
	public GameObject tweet;
	public GameObject post;

	/// <summary>
	/// One array per control set, matching the four private Show...Controls methods that each take
	/// a show flag.
	/// </summary>
	private Hideable[] gameControls;
	private Hideable[] pauseControls;
	private Hideable[] gameOverControls;
	private Hideable[] tutorialOverControls;
	private Hideable _tweetScreen;
	private Hideable _postScreen;
	private float _tutorialKeyYPos = 0f;
	
	private InputButton btnPostFacebook;
	private InputButton btnTweet;
	private InputButton btnFriendListSync;
	private InputButton btnOpenPostFacebook;
	private InputButton btnOpenTweet;
		
	/// <summary>
	/// Each colour has six icons: touch, up, left, right, up-right and up-left.
	/// </summary>
	private SpriteImage _green_icon_touch;
	private SpriteImage _green_icon_up;
	private SpriteImage _green_icon_left;
	private SpriteImage _green_icon_right;
	private SpriteImage _green_icon_up_right;
	private SpriteImage _green_icon_up_left;
	
	private SpriteImage _red_icon_touch;
	private SpriteImage _red_icon_up;
	private SpriteImage _red_icon_left;
	private SpriteImage _red_icon_right;
	private SpriteImage _red_icon_up_right;
	private SpriteImage _red_icon_up_left;
	
	
	/// <summary>
	/// Two key images per colour for tutorial keys, plus one spawn key image each; the BitmapText
	/// labels below also come two per colour.
	/// </summary>
	private GameObject _green_key_image;
	private GameObject _green_key_image2;
	private GameObject _red_key_image;
	private GameObject _red_key_image2;
	private GameObject _green_key_spawn_image;
	private GameObject _red_key_spawn_image;
	
	private BitmapText _green_key;
	private BitmapText _green_key2;
	private BitmapText _red_key;
	private BitmapText _red_key2;
	
	private Renderer _ComboHistoryLeftImgSlot;
	private Renderer _ComboHistoryRightImgSlot;
	
	private BitmapText gameOverScore;

	private BitmapText tweetText;
	private BitmapText postText;

	private GameObject _twitterLoadIcon;
	private GameObject _twitterIcon;

	private int _gameOverScore = 0;
	
	private static GUILogic _Instance;
		
	
	public static void ShowKeyboardIcon (Ball __ball, bool __down, bool __up, bool __right, bool __left) 
	{
		
		
	}
	
	private void Awake ()
	{
	}
	
	/// <summary>
	/// The two-key overload adds a Y offset for each key, while the one-key overload takes a single
	/// label; the red methods below take the same arguments.
	/// </summary>
	public static void ShowGreenTutorialKey (string __key1, string __key2, float __key1YOffset, float __key2YOffset)
	{
	}
	
	public static void ShowGreenTutorialKey (string __key)
	{
	}
	
	public static void ShowRedTutorialKey (string __key1, string __key2, float __key1YOffset, float __key2YOffset)
	{
	}
	
	public static void ShowRedTutorialKey (string __key)
	{
	}
	
	public static void HideGreenTutorialKeys ()
	{
	}
	
	public static void HideGreenTutorialKey ()
	{
	}
	
	public static void HideRedTutorialKey ()
	{
	}
	
	/// <summary>
	/// Its (string, object) parameters match EventDispatcher.EventHandler, so it can be registered
	/// with AddHandler.
	/// </summary>
	private void EventHandler (string __event, object __param)
	{
	}

	public static void ShowRedSpawnKey (bool __val)
	{
	}
	
	private void ShowPauseControls (bool __show)
	{
	}
		
	private void ShowGameOverControls (bool __show)
	{
	}
	
	private void ShowGameControls (bool __show)
	{
	}
	
	private void ShowTutorialOverControls (bool __show)
	{
	}
	
	public void SetScore (int __score, bool __record)
	{
	}
	
	public void ShowGameOver ()
	{
	}
	
	public void ShowPause ()
	{
	}
	
	public void ShowGame ()
	{
	}
	
	public void ShowTutorialOver ()
	{
	}
	
	public void OnPauseButton ()
	{
	}
	
	public void OnContinueButton ()
	{
	}
	
	public void OnRetryButton ()
	{
	}
	
	public void OnTutorialFinishedButton ()
	{
	}
		
	public void OnExitButton ()
	{
	}
	
	private void OnFacebookPost ()
	{
	}
	
	private void OnSynFriendList ()
	{
	}
	
	private void OnTwitterTweet ()
	{
	}

	private void OnTwitterLoggedIn ()
	{
	}
	
	private void OnTwitterMessageBoxClosed (bool __value)
	{
	}
	
	public static void OpenPostScreen ()
	{
	}
	
	public static void OnCancelPost ()
	{
	}
	
	public static void OpenTweetScreen ()
	{
	}
	
	public static void OnCancelTweet ()
	{
	}
	

	
	public static void OpenValneZoWebsite ()
	{
	}
	
	public static void OpenHyperWebsite ()
	{
	}
}
