/*
 * BaseSetup subclass with an explicit constructor and an OnDestroy callback.
 */
using UnityEngine;

public class ComboSetup : BaseSetup
{
	public ComboSetup ()
	{
	}
	
	private void OnDestroy ()
	{
	}
}
