/// <summary>
/// One user of the app, with a Facebook id, name and score.
/// </summary>
public class AppUser
{
	public string FBID;
	public string NAME;
	public int    SCORE;
}
