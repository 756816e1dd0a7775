/*
 * Plain class, not a component, describing one combo: name, identifier and score, and flags for
 * single-ball, swapped or mirrored and repeated use. It keeps per-ball int lists and exit-swipe
 * lists, int counters for the normal, swapped, mirrored and mirrored-swapped variants, and a
 * completion handler that receives the combo.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BallCombo
{
	public string identifier;
	public bool singleBall = false;
	public bool allowSwappedAndMirrored = false;
	public bool allowMultipleInRow = false;
	
	private string _wrapName;
	private int _current;
	private int _currentSwapped;
	private int _currentMirrored;
	private int _currentMirroredSwapped;
	private int _score;
	private List<int> _leftBall;
	private List<int> _rightBall;
	private int _currentLeftBall;
	private int _currentRightBall;
	
	private Vector2I _currentLeftExitSwipe;
	private Vector2I _currentRightExitSwipe;
	private List<Vector2I> _leftBallExitSwipes;
	private List<Vector2I> _rightBallExitSwipes;
	
	private string _name;
	public Action<BallCombo> completeHandler;
	
	public BallCombo (string __name, string __identifier, int __score)
	{
		_name = __name;
		// A lone format placeholder: string.Format("{0}", name) gives name unchanged.
		_wrapName = "{0}";
		_score = __score;
		identifier = __identifier;
		_leftBall = new List<int> ();
		_rightBall = new List<int> ();
		_leftBallExitSwipes = new List<Vector2I> ();
		_rightBallExitSwipes = new List<Vector2I> ();
		// Runs last, once every list exists.
		Reset ();
	}
	
	public string wrapName {
		set {
		}
	}
	
	public void AddCombo (int __leftBallSide, int __rightBallSide)
	{
	}
	
	public void Reset ()
	{
	}

	public void RegisterBall (int __ball, int __side, Vector2I __swipe)
	{
	}

	public void AddExitSwipe (int __ball, Vector2I __swipe)
	{
		
	}
}
