/*
 * Holds a text for its object and fills it by key from string tables, each parsed once and cached
 * for all instances. It also fades the object in by raising its renderer's alpha through
 * Utils.SetAlpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BitmapText : MonoBehaviour
{
	private static Dictionary<string, Dictionary<string, string>> _tables = new Dictionary<string, Dictionary<string, string>>();

	private string _text = "";

	public string Text
	{
		get { return _text; }
		set { _text = value; }
	}

	public string GetText()
	{
		return _text;
	}

	// Strings come from the tables in Resources/Strings, one "key=text" a line
	public static string GetString(string __table, string __key)
	{
		if (!_tables.ContainsKey(__table))
		{
			Dictionary<string, string> __strings = new Dictionary<string, string>();
			TextAsset __asset = (TextAsset)Resources.Load("Strings/" + __table);

			foreach (string __line in __asset.text.Split('\n'))
			{
				int __separator = __line.IndexOf('=');
				// Lines with no '=' or a leading '=' are skipped. The text after the first '=' is
				// kept whole, minus a trailing carriage return, and a repeated key keeps its last
				// value: a=b=c gives key a with text b=c.
				if (__separator > 0) __strings[__line.Substring(0, __separator)] = __line.Substring(__separator + 1).TrimEnd('\r');
			}
			_tables[__table] = __strings;
		}
		// An unknown key throws KeyNotFoundException. A table whose asset is missing throws before
		// it is cached, so it is loaded again on the next call.
		return _tables[__table][__key];
	}

	public void UpdateString(string __table, string __key)
	{
		Text = GetString(__table, __key);
	}

	public IEnumerator BeginFadingIn(float __speed)
	{
		// At a speed of 1 the fade takes about one second; a speed of zero or less never ends.
		for (float __alpha = 0.0f; __alpha < 1.0f; __alpha += __speed * Time.deltaTime)
		{
			Utils.SetAlpha(gameObject, __alpha);
			yield return null;
		}
		// The last step leaves alpha below 1, so it is set to exactly 1 here.
		Utils.SetAlpha(gameObject, 1.0f);
	}

	public void OnDelegateAlpha(float __alpha)
	{
		Utils.SetAlpha(gameObject, __alpha);
	}
}
