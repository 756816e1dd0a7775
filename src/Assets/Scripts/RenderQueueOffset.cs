/*
 * Shifts material render queues by renderQueueOffset once at Start.
 */
using UnityEngine;

public class RenderQueueOffset : MonoBehaviour
{
	public int renderQueueOffset = 0;
	
	public bool alsoRunOnChildren = true;
	
	void Start()
	{	
		if ( alsoRunOnChildren )
		{
			foreach( Renderer renderer in GetComponentsInChildren<Renderer>() )
			{
				if ( renderer.sharedMaterial != null )
				{
		   			// sharedMaterial edits affect every object using that material, whereas
		   			// .material below gives this renderer its own copy.
		   			renderer.sharedMaterial.renderQueue += renderQueueOffset;
				}
			}	
		}
		else
		{
		   	if ( renderer.material != null )
			{
	   			renderer.material.renderQueue += renderQueueOffset;
			}
		}
	}
}
