public class Input9Button : InputButton
{
	private static Input9Button _over = null;

	public static Input9Button over
	{
		get { return _over; }
	}

	public void Over()
	{
		_over = this;
	}
}
