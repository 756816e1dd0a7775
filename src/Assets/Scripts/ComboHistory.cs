/*
 * Component with its own Mesh field and a linked list of quads, each a background sprite and an
 * overlay sprite with a mirror flag. The RequireComponent attributes make Unity add a MeshRenderer
 * and MeshFilter whenever it is added. Public length (default 5), scroll speed, row spacing,
 * top-row hide and shake settings and a background ID configure it.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof(MeshRenderer))]
[RequireComponent (typeof(MeshFilter))]
public class ComboHistory : MonoBehaviour
{
	private class Quad
	{
		public SpriteSet.Sprite background;
		public SpriteSet.Sprite overlay;
		public bool overlayMirrored;
	}
	
	public SpriteSet spriteSet;
	public int length = 5;
	public float scrollSpeed = 2f;
	public float rowSpacing = 0f;
	private Mesh mesh;
	public bool hideTop = false;
	public float shakeTop = 0f;
	private LinkedList<Quad> quads;
	public string backgroundID;

	protected void Start ()
	{
	}
	
	protected void LateUpdate ()
	{
	}
	
	private void UpdateMesh ()
	{
	}
	
	public void Push ()
	{
	}
	
	public void SetOverlay (string __id)
	{	
	}
	
	public void SetOverlayMirrored (string __id)
	{	
	}
	
	public void Clear ()
	{
	}
}
