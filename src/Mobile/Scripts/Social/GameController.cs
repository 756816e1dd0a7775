/// <summary>
/// One instance, created on first access, holds whether a Facebook gift is accepted; it starts
/// false.
/// </summary>
public class GameController
{
	private static GameController _instance = null;

	public bool acceptFacebookGift = false;

	public static GameController Instance
	{
		get
		{
			if (_instance == null) _instance = new GameController();
			return _instance;
		}
	}
}
