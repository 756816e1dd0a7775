/// <summary>
/// Turns every backslash in a path into a forward slash and changes nothing else.
/// </summary>
public static class FileUtil
{
	public static string NormalizeFilePath(string __path)
	{
		return __path.Replace('\\', '/');
	}
}
