public class Input9Button : InputButton
{
	// The highlighted button
	private static Input9Button _over = null;

	public void Over()
	{
		// Static, so the last button to call Over is the only highlighted one.
		_over = this;
	}
}
