/*
 * Slides an object along its local x axis: _lerp runs from 0 (hidden) to 1 (shown), Update moves
 * it each frame and feeds it through the move curve, and Show, Hide and the show setter only set
 * the target. Start-up state comes from hiddenOnStart and toggleOnStart, applied in Awake or, with
 * initializeInUpdate, once in the first Update.
 */
using UnityEngine;

public class Hideable: MonoBehaviour
{	public delegate void HideDelegate(Hideable script);
	
	static public event HideDelegate showEvent;
	
	public bool hiddenOnStart = false;
	
	public bool toggleOnStart = false;
	
	public bool normalizedScreenSpace = true;
	
	public AnimationCurve move;
	private float _lerp = 0.0f;
	private float _vel = 0.0f;
	
	public float speed = 3.0f;
	public bool invertCurveOnHide = false;
	
	public bool initializeInUpdate = false;
	private bool _isHidden = true;
			
	public void Show()
	{
		_isHidden = false;	
	}

	public void Show( bool __show )
	{
		if ( __show )
		{
			Show();
		}
		else
		{
			Hide();
		}
	}
	
	public void Hide()
	{
		// Resetting to 0 jumps straight to the hidden position, while Hide(float) lets it slide
		// down from the given value.
		_lerp = 0.0f;
		_isHidden = true;
	}
	
	public enum State
	{
		Shown,
		Showing,
		Hiding,
		Hidden
	}

	public State HideState
	{
		get
		{
			if ( _isHidden )
			{
				// Hiding counts as done once progress falls to 0.01, since SmoothDamp only
				// approaches 0.
				return _lerp > 0.01f ? State.Hiding : State.Hidden;
			}
			return _lerp < 1.0f ? State.Showing : State.Shown;
		}
	}

	public bool Active()
	{
		return !_isHidden;
	}

	public void Hide( float __lerp )
	{
		_lerp = __lerp;
		_isHidden = true;
	}
	
	public bool show
	{
		set { if ( value ){ Show(); } else { Hide(); } }
	}				

	protected void Awake()
	{
		if ( !initializeInUpdate )
		{
			if ( hiddenOnStart )
			{
				if ( !toggleOnStart )
				{
					Hide();
				}
				else
				{
					// _isHidden stays true with progress at 1, so the object starts shown and then
					// slides out.
					_lerp = 1.0f;

				}
				
			}
			else
			{
				Show();
			}
		}
	}
	
	protected void Update()
	{	
		if ( initializeInUpdate )
		{	
			if ( hiddenOnStart )
			{
				if ( !toggleOnStart )
				{
					Hide();
				}
				else
				{
					_lerp = 1.0f;

				}
				
			}
			else
			{
				Show();
			}
			
			hiddenOnStart = false;
			toggleOnStart = false;
			
			initializeInUpdate = false;
		}
		
		if ( _isHidden )
		{
			_lerp = Mathf.SmoothDamp( _lerp, 0.0f, ref _vel, 0.1f );
			
			// The curve input is _lerp, or 1 - _lerp when inverted, so _lerp 0.3 gives 0.7.
			float x = _lerp * ( invertCurveOnHide ? -1.0f : 1.0f ) + ( invertCurveOnHide ? 1.0f : 0.0f );

			float value = move.Evaluate( x );
			
			if ( normalizedScreenSpace )
			{
				value *= Screen.width;
			}
			
			transform.localPosition = new Vector3( value, transform.localPosition.y, transform.localPosition.z );
		}
		else
		{
			// Showing is linear: at speed 3 a full show from 0 takes a third of a second, then is
			// held at 1.
			_lerp += Time.deltaTime * speed;
			
			if ( _lerp > 1 )
			{
				_lerp = 1.0f;
			}
			
			float x = _lerp * ( invertCurveOnHide ? -1.0f : 1.0f ) + ( invertCurveOnHide ? 1.0f : 0.0f );

			float value = move.Evaluate( x );
			
			if ( normalizedScreenSpace )
			{
				value *= Screen.width;
			}
			
			transform.localPosition = new Vector3( value, transform.localPosition.y, transform.localPosition.z );
		}
	}
	
	protected void OnDrawGizmos() 
	{		
		Gizmos.DrawIcon( transform.position, "Meadow_Gizmo_Hidable.tif" ); 
		
	}	
		

}
