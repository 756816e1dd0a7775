/*
 * Base component for ComboSetup and GameSetup, holding the left and right balls and protected
 * setup steps.
 */
using UnityEngine;

public class BaseSetup : MonoBehaviour
{
	public Ball leftBall;
	public Ball rightBall;
	
	protected void SetupBalls ()
	{
	}
	
	protected void SetupComboMessages ()
	{
	}
	
	protected void SetupFailMessages ()
	{
	}
}
