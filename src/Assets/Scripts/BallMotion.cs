/*
 * Moves its object within the parent's space, keeping the object's own depth.
 */
using UnityEngine;

public class BallMotion : MonoBehaviour
{
	public void SetPosition(Vector2 __position)
	{
		transform.localPosition = new Vector3(__position.x, __position.y, transform.localPosition.z);
	}
}
