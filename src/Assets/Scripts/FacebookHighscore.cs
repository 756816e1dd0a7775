/*
 * Component for a highscore list. ScoreEntry rows hold a user ID, name, score, picture URL and
 * highlight flag, kept in a list beside a row template, loading text and static instance;
 * MAX_DISPLAYED is 25.
 */
using UnityEngine;
using System.Collections.Generic;

public class FacebookHighscore : MonoBehaviour
{
	private const int MAX_DISPLAYED = 25;
	
	public class ScoreEntry
	{
		public string uid;
		public string name;
		public int score;
		public string pictureURL;
		public bool highLight;
	}
	
	private List<ScoreEntry> _scoreEntries;
	private Transform __template;
	private BitmapText __loadingText;
	private static FacebookHighscore _instance;
	
	private void Start ()
	{
	}
	
	private static void OnLoggedIn ()
	{
	}
	
	private void Setup ()
	{
	}
	
	private void BuildEntries ()
	{
	}
	
	public void OnCloseButton ()
	{
	}
}
