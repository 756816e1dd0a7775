/*
 * FreeLayerCopy is a plain data record of a layer: name, depth, its SpriteSet and a list of sprite
 * instances, each with a guid and a local rotation. FreeLayer is the MonoBehaviour for a layer of
 * sprites; its public methods address sprites by integer index for moving by absolute position or
 * delta, scaling, rotating, replacing, deleting and reading corners, and it keeps a SpriteSet, a
 * minimum QualityLevel and a camera safe-area rect.
 */
using UnityEngine;
using System.Collections.Generic;

public class FreeLayerCopy
{
	/// <summary>
	/// Entry for one placed sprite: guid is a string identifier and localRotation a float rotation.
	/// </summary>
	public class SpriteInstance
	{
		public string guid;
		public float localRotation;
	}
	
	public string name;
	public float depth;
	public SpriteSet spriteSet;
	/// <summary>
	/// Left null until assigned, as it has no initializer, unlike FreeLayer's sprite list.
	/// </summary>
	public List<SpriteInstance> sprites;
	
}

public class FreeLayer : MonoBehaviour 
{
	#region SERIALIZABLES
	/// <summary>
	/// Public, so Unity serializes it and shows it in the Inspector.
	/// </summary>
	public QualityLevel minQualityLevel;
	
	/// <summary>
	/// SerializeField makes Unity save these private fields with the scene even though other
	/// scripts cannot reach them.
	/// </summary>
	[SerializeField]
	private GameObject __go = null;
	
	/// <summary>
	/// Starts as an empty list rather than null, so code reading it can iterate without a null
	/// check.
	/// </summary>
	[SerializeField]
	private List<GameObject> __sprites = new List<GameObject>();
	#endregion
	
	public SpriteSet spriteSet = null;
	
	/// <summary>
	/// Rect is a struct, so this holds a zero-sized rect at the origin until assigned.
	/// </summary>
	private Rect _cameraSafeArea;
	
	//======================================================================================================
	private void Build()
	{
	}
	
	//======================================================================================================
	
	public void UpdatePosition()
	{
	}

	//======================================================================================================
	
	public void RepeatUntil( float __x )
	{
	}

	//======================================================================================================
	
	private void SetupChildren( SpriteSet.Sprite __sprite, GameObject __spriteContainer )
	{
	}

	//======================================================================================================

	public void ReplaceSprite( SpriteSet.Sprite __sprite, int __toReplace )
	{
	}
	
	//======================================================================================================

	public void MoveSpriteAbsolute( int __index, Vector2 __position )
	{
	}

	//======================================================================================================

	public void MoveSpriteDelta( int __index, Vector2 __delta )
	{
	}
	
	//======================================================================================================

	public void MoveAllSpritesDelta( Vector2 __delta )
	{
	}

	//======================================================================================================	
	
	public void ScaleSprite( int __index, Vector2 __scale )
	{
	}
	
	//======================================================================================================
	
	public void RotateSprite( int __index, float __rotation )
	{
	}

	//======================================================================================================
	
	public void DeleteSprites( List<int> __indices )
	{
	}
	
	//======================================================================================================
	
	public void DeleteSprite( int __index )
	{
	}

	//======================================================================================================

	public void CopySpriteCorners( int __index, out Vector3 __p0, out Vector3 __p1, out Vector3 __p2, out Vector3 __p3 )
	{
		// Out parameters must all be assigned before return, so each corner is set to the origin.
		__p0 = new Vector3( 0.0f, 0.0f, 0.0f );
		__p1 = new Vector3( 0.0f, 0.0f, 0.0f );
		__p2 = new Vector3( 0.0f, 0.0f, 0.0f );
		__p3 = new Vector3( 0.0f, 0.0f, 0.0f );
	}

	//======================================================================================================

	public void SetCameraSafeArea( Rect __cameraSafeArea )
	{
	}
		
	//======================================================================================================
	
	public void CheckSpriteReferences( List<int> __badReferences )
	{
	}
	
	//======================================================================================================
	
	public void Initialize( SpriteSet __spriteSet )
	{
	}
	
	//======================================================================================================
	
	public void Clear()
	{
	}
	
	//======================================================================================================
	
	public void Destroy()
	{
	}
	
	//======================================================================================================
	
	public void ConvertToGameObjects()
	{
	}

	//======================================================================================================
	
	public bool hidden
	{
		set{
		}
	}
	
	//======================================================================================================
	
	public void SetRenderQueue( int queue )
	{
	}
	
	//======================================================================================================
		
	protected void Start()
	{
	}
}
