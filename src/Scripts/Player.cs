/*
 * Drives a CharacterController each physics step while alive: a vertical force resets when
 * grounded or decays toward -15 in the air, airborne moves go through SimpleMove, and grounded
 * walk speed is boosted for a while after the last jump time.
 */
using UnityEngine;

/// <summary>
/// RequireComponent makes Unity add a CharacterController along with Player, so the lookup in Awake
/// finds one.
/// </summary>
[RequireComponent( typeof( CharacterController ) )]
public class Player : MonoBehaviour 
{
	public GameObject hurtFX = null;
	
	private float gravityForce = 75.0f;
	
	private float jumpVelocity = 10.0f;
	private float doubleJumpVelocity = 10.0f;
	private int doubleJumpWindow = 5;
	
	public bool smoothSpeed;
	public bool allowDoubleJump;
	
	int _doubleJumpWindow = 0;
	
	CharacterController _characterController = null;
	
	float _walkVelocity;
	float _currentWalkVelocity;

	bool _grounded;
	
	float _didJump = 0.0f;
	bool _didDoubleJump = false;
	bool _inDoubleJump = false;
	
	public bool interpolateRender = false;

	public GameObject renderedObject = null;

	private bool _alive = true;
	
	//////////////////////////////////////////
	
	protected void Awake()
	{
		_characterController = GetComponent<CharacterController>();
        
		// Zero minimum move distance stops the controller from skipping very small moves.
		_characterController.minMoveDistance = 0.0f;
		_characterController.stepOffset = 1;
		_characterController.slopeLimit = 50.0f;
		
	}
	
	//////////////////////////////////////////
	
	protected void FixedUpdate()
	{
		if ( _alive )
		{	
			if ( _currentWalkVelocity != _walkVelocity )
			{
				_currentWalkVelocity = _walkVelocity;
			}
	
			// Clamp's upper bound is the current value, so only the -15 floor applies: from 0.75
			// it loses 0.4 per 0.02-second step and reaches -15 after about 0.8 seconds.
			if ( _grounded )
				gravityForce = 0.75f;
			else
				gravityForce = Mathf.Clamp(  gravityForce - ( 20.0f * Time.deltaTime ), -15.0f, gravityForce );
			
			if ( !_characterController.isGrounded )		
				_characterController.SimpleMove( new Vector3( 0, gravityForce, 0 ) );
			else
			if ( !_inDoubleJump )
			{
				float t = Time.time - _didJump;
			
				// doubleJumpWindow (5) is compared with seconds; t 2.5 with a 0.02 step gives
				// sin(0.504 × π/2) ≈ 0.71, so speed × 1.71, nearing × 2 at the window's end, and
				// the reset at the top of each step keeps the boost from compounding.
				if ( ( t > 0.0f ) && ( t < doubleJumpWindow ) )
					if ( _walkVelocity != 0 )
						_currentWalkVelocity = _walkVelocity * ( 1.0f + Mathf.Sin( ( t + Time.deltaTime ) / doubleJumpWindow * ( Mathf.PI * 0.5f ) ) * 1.0f );
			}
		}
    }
	
	//////////////////////////////////////////
	
	protected void OnControllerColliderHit ( ControllerColliderHit __hit )
	{
	}
	
	//////////////////////////////////////////
	
	protected void Update()
	{
		
	}
	
	//////////////////////////////////////////
	
	public void Jump()
	{
	}
	
	//////////////////////////////////////////
	
	public void MoveRight()
	{
	}
	
	//////////////////////////////////////////
	
	public void MoveLeft()
	{
	}
	
	//////////////////////////////////////////

	public void Respawn( Vector3 __position )
	{
	}

	//////////////////////////////////////////

	private float _walkDir = 0.0f;	
	public SpriteImage Sprite = null;
}
