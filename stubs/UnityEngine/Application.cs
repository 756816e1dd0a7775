// Stand-in for Unity's UnityEngine.Application, SystemInfo, Resources and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine;

public static class Application
{
	public delegate void LogCallback(string condition, string stackTrace, LogType type);
	public static event LogCallback logMessageReceived;
	/// <summary>
	/// Read from the UNITY_PLATFORM variable, and LinuxPlayer when that is unset or unknown; Unity
	/// reports the actual platform and it can't be set.
	/// </summary>
	public static RuntimePlatform platform = Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.LinuxPlayer;
	public static string loadedLevelName { get; internal set; }
	public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
	/// <summary>
	/// Always true here; in Unity it is false in the editor outside play mode.
	/// </summary>
	public static bool isPlaying { get { return true; } }

	// Carried out at the end of the frame when called inside one, else at once (see Engine).
	public static void LoadLevel(string __name)
	{
		Engine.LoadLevel(__name);
	}

	internal static void Log(string __condition, string __stackTrace, LogType __type)
	{
		logMessageReceived?.Invoke(__condition, __stackTrace, __type);
	}
}

public enum RuntimePlatform
{
	OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7,
	IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, WebGLPlayer = 17
}

public static class SystemInfo
{
	public static string deviceModel { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
	public static string deviceUniqueIdentifier { get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); } }
}

// Files under Resources beside the game's assembly: .txt gives a TextAsset, .png or .jpg a Texture2D. Loaded once, as Unity does.
public static class Resources
{
	static Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

	/// <summary>
	/// Only .txt, .png and .jpg files on disk are found, so other asset types that Unity would load
	/// give null.
	/// </summary>
	public static Object Load(string __path)
	{
		Object o;
		if (_loaded.TryGetValue(__path, out o) && o)
			return o;
		o = null;
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", __path);
		if (File.Exists(file + ".txt"))
			o = new TextAsset(File.ReadAllText(file + ".txt"));
		foreach (string extension in new[] { ".png", ".jpg" })
			if (o == null && File.Exists(file + extension))
			{
				Texture2D t = new Texture2D(2, 2);
				t.LoadImage(File.ReadAllBytes(file + extension));
				o = t;
			}
		if (o != null)
		{
			o.name = Path.GetFileName(__path);
			_loaded[__path] = o;
			Object._all.Remove(o); // an asset, not a scene object: FindObjectOfType does not see it
		}
		return o;
	}
}

// Kept in memory, written by Save to `path` as lines of key<TAB>type<TAB>value, read at the first access.
public static class PlayerPrefs
{
	static string _path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt";
	static Dictionary<string, object> _prefs;

	public static string path
	{
		get { return _path; }
		set
		{
			_path = value;
			_prefs = null;
		}
	}

	static Dictionary<string, object> prefs
	{
		get
		{
			if (_prefs == null)
			{
				_prefs = new Dictionary<string, object>();
				if (File.Exists(_path))
					foreach (string line in File.ReadAllLines(_path))
					{
						string[] p = line.Split('\t');
						if (p.Length == 3)
							_prefs[p[0]] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture) : Regex.Unescape(p[2]);
					}
			}
			return _prefs;
		}
	}

	public static bool HasKey(string __key) { return prefs.ContainsKey(__key); }
	public static int GetInt(string __key, int __default = 0) { return prefs.TryGetValue(__key, out object v) && v is int i ? i : __default; }
	public static void SetInt(string __key, int __value) { prefs[__key] = __value; }
	public static string GetString(string __key, string __default = "") { return prefs.TryGetValue(__key, out object v) && v is string s ? s : __default; }
	public static void SetString(string __key, string __value) { prefs[__key] = __value; }
	public static void DeleteKey(string __key) { prefs.Remove(__key); }
	/// <summary>
	/// Writes only when called; Unity also saves on quit.
	/// </summary>
	public static void Save()
	{
		StringBuilder text = new StringBuilder();
		foreach (KeyValuePair<string, object> e in prefs)
			text.Append(e.Key + (e.Value is int i ? "\tint\t" + i.ToString(CultureInfo.InvariantCulture)
				: "\tstring\t" + ((string)e.Value).Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r")) + "\n");
		File.WriteAllText(_path, text.ToString());
	}
}
