using UnityEngine;

public class InputButton : MonoBehaviour
{
	public bool abort = false;

	private bool _isEnabled = true;
	private bool _isActive  = false;

	public bool isEnabled
	{
		get { return _isEnabled; }
	}

	public bool isActive
	{
		get { return _isActive; }
	}

	public void Enable()
	{
		_isEnabled = true;
		Utils.SetAlpha(gameObject, 1.0f);
	}

	public void Disable()
	{
		_isEnabled = false;
		Utils.SetAlpha(gameObject, 0.5f);
	}

	public void ActiveStatus(bool __active)
	{
		_isActive = __active;
	}
}
