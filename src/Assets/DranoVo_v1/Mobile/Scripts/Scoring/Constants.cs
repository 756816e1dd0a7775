/// <summary>
/// Names the keys under which the highest score, match count, current score and coins are stored,
/// plus the fade speed and build version.
/// </summary>
public static class Constants
{
    // PlayerPrefs keys
    public const string HIGHEST_SCORE_KEY  = "HighestScore";
    public const string MATCHES_PLAYED_KEY = "MatchesPlayed";
    public const string CURRENT_SCORE_KEY  = "CurrentScore";
    public const string COINS_KEY          = "Coins";

    public const float  FADE_IN_SPEED = 1.0f;
    public const string BUILD_VERSION = GameSetup.version;
}
