using UnityEngine;

using Prime31;

public class StringContainer : MonoBehaviour 
{
	public string 	str;
}
