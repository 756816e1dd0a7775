/*
 * Computes the box around the local positions of a scroll list's content children; with no
 * children it is an empty box at the origin.
 */
using UnityEngine;

public class ScrollList : MonoBehaviour
{
    public Transform mContent;

    // The area of the content's children
    public Bounds bounds
    {
        get
        {
            if (mContent.childCount == 0) return new Bounds();
            // Starting at the first child with zero size keeps the origin out unless a child sits
            // there.
            Bounds __bounds = new Bounds(mContent.GetChild(0).localPosition, Vector3.zero);
            foreach (Transform __child in mContent) __bounds.Encapsulate(__child.localPosition);
            return __bounds;
        }
    }
}
