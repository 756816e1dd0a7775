/*
 * Tracks each finger's vertical travel from touch-down to release. It raises startSwipe on a
 * swipe's first move, sends every move to GlobalSwipeListener.OnSwipe and sends the release to
 * OnSwipeComplete.
 */
using System.Collections.Generic;
using UnityEngine;

using UTILITIES;

public class InputSwipe : MonoBehaviour
{
	public delegate void SwipeDelegate(Swipe __swipe);

	public static event SwipeDelegate startSwipe;

	public class Swipe
	{
		public class Position
		{
			// The finger's travel in y since the touch began
			public float current;
		}

		public int      ID;
		public Position Pos = new Position();
		public bool     moved = false;
	}

	private Dictionary<int, Swipe> _swipes = new Dictionary<int, Swipe>();
	/// <summary>
	/// The counter is static, so swipe IDs are unique across all instances.
	/// </summary>
	private static int _nextID = 1;

	protected void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch __touch = Input.GetTouch(i);

			if (__touch.phase == TouchPhase.Began)
			{
				Swipe __new = new Swipe();
				__new.ID          = _nextID++;
				// A new touch on a finger id still in use replaces that swipe without completing
				// it.
				_swipes[__touch.fingerId] = __new;
				continue;
			}

			Swipe __swipe;
			// Touches whose start was not seen here are ignored.
			if (!_swipes.TryGetValue(__touch.fingerId, out __swipe)) continue;

			if (__touch.phase == TouchPhase.Moved)
			{
				// Sums screen y deltas: moves of 12 then -5 leave current at 7.
				__swipe.Pos.current += __touch.deltaPosition.y;

				if (!__swipe.moved)
				{
					__swipe.moved = true;
					if (startSwipe != null) startSwipe(__swipe);
				}
				GlobalSwipeListener.OnSwipe(__swipe);
			}
			else if (__touch.phase == TouchPhase.Ended || __touch.phase == TouchPhase.Canceled)
			{
				_swipes.Remove(__touch.fingerId);
				// The swipe is sent on release even if it never moved, so taps complete too.
				GlobalSwipeListener.OnSwipeComplete(__swipe);
			}
		}
	}
}
