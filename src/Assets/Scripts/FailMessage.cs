/*
 * Component with the same fields as ComboMessage: a BitmapText message, life value, a rotation
 * speed of 60 and dirt and flower emitters, plus Show, Hide and Update.
 */
using UnityEngine;

public class FailMessage : MonoBehaviour
{
	private BitmapText message;
	private float life = 0f;
	private float rotationSpeed = 60f;
	private ParticleEmitter _dirtEmitter;
	private ParticleEmitter _flowerEmitter;
	private GameObject _txt;
	
	protected void Start ()
	{

	}
	
	public void Show (string __message)
	{
		
	}
	
	public void Hide ()
	{
	}
	
	protected void Update ()
	{
	}
}
