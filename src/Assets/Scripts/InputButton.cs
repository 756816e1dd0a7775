/*
 * Shows a button as enabled or disabled by full or half alpha, and records an active flag.
 */
using UnityEngine;

public class InputButton : MonoBehaviour
{
	public bool abort = false;

	private bool _isActive = false;

	// A disabled button is shown faded
	public void Enable()
	{
		Utils.SetAlpha(gameObject, 1.0f);
	}

	public void Disable()
	{
		Utils.SetAlpha(gameObject, 0.5f);
	}

	public void ActiveStatus(bool __active)
	{
		_isActive = __active;
	}
}
