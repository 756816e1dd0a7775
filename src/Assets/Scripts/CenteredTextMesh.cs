/*
 * Component pairing a TextMesh with SpriteCamera and ScreenAnchor references, with a protected
 * Align step and a set-only text property.
 */
using UnityEngine;

public class CenteredTextMesh : MonoBehaviour
{
	private TextMesh textMesh;
	private SpriteCamera spriteCam;
	private ScreenAnchor screenAnchor;
	
	protected void Align ()
	{
	}
		
	protected void Awake ()
	{
	}
	
	protected void Start ()
	{
	}
	
	public string text {
		set {
		}
	}
}
