/*
 * Keeps a string and shows it in the BitmapText on this GameObject, optionally looked up by table
 * and key.
 */
using UnityEngine;

using Prime31;

public class StringContainer : MonoBehaviour 
{
	public string 	str;

	public void SetString(string __str)
	{
		str = __str;
		GetComponent<BitmapText>().Text = __str;
	}

	public void UpdateString(string __table, string __key)
	{
		SetString(BitmapText.GetString(__table, __key));
	}
}
