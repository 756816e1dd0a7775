/// <summary>
/// Keeps the selected mode as an index into two names; any other index makes GetModeName throw.
/// </summary>
public static class DifficultyController
{
    private static readonly string[] MODE_NAMES = { "Normal", "Mode 1" };

    public static int mode = 0;

    public static string GetModeName()
    {
        return MODE_NAMES[mode];
    }
}
