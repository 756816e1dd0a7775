/*
 * Component with an explicit constructor plus Awake and Start callbacks.
 */
using UnityEngine;

public class Init : MonoBehaviour
{
	public Init ()
	{
	}
	
	private void Awake ()
	{
	}
	
	private void Start ()
	{
	}
}
