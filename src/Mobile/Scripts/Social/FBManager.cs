/// <summary>
/// One instance, created on first access, holds a fixed list of picture addresses, the player's own
/// id from AppConstants.UID and a flag for an earlier login.
/// </summary>
public class FBManager
{
	private static FBManager _instance = null;

	public string[] PICTURE_URLS = new string[]
	{
		"https://graph.facebook.com/100000000000001/picture",
		"https://graph.facebook.com/100000000000002/picture",
		"https://graph.facebook.com/100000000000003/picture",
		"https://graph.facebook.com/100000000000004/picture",
		"https://graph.facebook.com/100000000000005/picture",
	};

	public string SELF_UID = AppConstants.UID;

	public bool _userLogedInBefore = false;

	public static FBManager GetInstance()
	{
		if (_instance == null) _instance = new FBManager();
		return _instance;
	}
}
