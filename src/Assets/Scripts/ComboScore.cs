/*
 * Component with a life value, a BitmapText and a static instance, exposing a static set-only
 * SetScore property.
 */
using UnityEngine;

public class ComboScore : MonoBehaviour
{
	private float life = 0f;
	private BitmapText _txt;
	private static ComboScore _Instance;
	
	public static int SetScore {
		set {			
		}
	}
	
	protected void Start ()
	{
	}
	
	private void Reset ()
	{
	}
	
	protected void Update ()
	{
	}
}
