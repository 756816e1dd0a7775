/// <summary>
/// Holds the app's fixed data: the story entries, each two lines of text with a mark color; the
/// Facebook application's identifiers; the score address, built from the application id when the
/// class is initialized, and the picture address; and the message for Twitter.
/// </summary>
public static class AppConstants
{
	public class StoryEntry
	{
		public string   markColor;
		public string[] Text;

		/// <summary>
		/// Each entry keeps exactly two lines of text, in the order given.
		/// </summary>
		public StoryEntry(string __markColor, string __text1, string __text2)
		{
			markColor = __markColor;
			Text      = new string[] { __text1, __text2 };
		}
	}

	public static StoryEntry[] Story = new StoryEntry[]
	{
		new StoryEntry("#000", "MR MELK LOVES TO PLAY", "KEEP THE BALLS BOUNCING"),
		new StoryEntry("000",  "HE NEEDS YOUR HELP", "SWIPE TO MAKE COMBOS"),
	};

	// Facebook application
	public static string ApplicationId     = "000000000000000";
	public static string ApplicationSecret = "00000000000000000000000000000000";
	public static string UID               = "100000000000001";

	// Addresses of the application's score and picture lists
	public static string ScoreURL   = "https://graph.facebook.com/" + ApplicationId + "/scores";
	public static string PictureURL = "https://graph.facebook.com/pictures";

	public static string TwitterMessage = "I am playing with Mr Melk!";
}
