/*
 * Scrolls the child renderers vertically with swipes and inertia. OnSwipe turns the finger's
 * world-space movement into velocity. LateUpdate adds that velocity to displacement and damps it,
 * clamps the result into [0, maxDisplacement], and moves every child renderer by the change in
 * offset since the last frame. Children beyond the visible height are hidden. The global swipe
 * events are subscribed only while the component is enabled.
 */
using System;
using UnityEngine;

using UTILITIES;

public class ScrollingContainer : MonoBehaviour
{
    // Events
    public event Action<ScrollingContainer> scrollHandler;

    // Status
    private float velocity       = 0f;
    public  float displacement   = 0f;
    protected float maxDisplacement;

    public float areaWidth = 500.0f;
    public float bottomSpacing = 300.0f;
    private float areaHeight;

    private float lastPos   = 0f;
    private int   swipeID   = 0;

    // Solid Material/ Gradiant Material
    private Material txtUpMaterial;
    private Material txtDownMaterial;

    // Elements
    private GameObject  _textDesc;
    private SpriteCamera __cam;

    private float __currentOffset = 0.0f;

    public ScrollList scrollList { get; set; }

    public void AnimateTowards(Vector3 __target)
    {
        // Moves 20% of the way towards the target on each call, so it has to be called repeatedly.
        // Example: from 0 towards a target y of -100 it gives 20, then 36.
        displacement = Mathf.Lerp(displacement, -__target.y, 0.2f);
    }

    private void OnEnable()
    {
        GlobalSwipeListener.onSwipe            += OnSwipe;
        GlobalSwipeListener.onSwipeComplete    += OnSwipeComplete;

    }

    private void OnDisable()
    {
        // Unsubscribing here matches OnEnable, so a disabled container stops getting swipe
        // callbacks.
        GlobalSwipeListener.onSwipe            -= OnSwipe;
        GlobalSwipeListener.onSwipeComplete    -= OnSwipeComplete;
    }

    private void Start()
    {

    }

    private void LateUpdate () 
    {
        displacement += velocity;
        // Each frame keeps 75% of the velocity. A velocity of 8 moves the content a total of 32 (8
        // + 6 + 4.5 + …).
        velocity *= 0.75f;

        // Only the applied offset is clamped, so displacement itself can keep growing past the
        // limits.
        float __offset = Mathf.Clamp(displacement, 0f, maxDisplacement);

        foreach (Renderer r in GetComponentsInChildren<Renderer>())
        {
            Vector3 __pos = r.transform.localPosition;
            // Children are moved by the change in offset, not set to an absolute position.
            // Positions placed elsewhere are therefore kept.
            __pos.y += __offset - __currentOffset;

            // Renderers whose y lies outside areaHeight plus a 5-unit margin are disabled.
            r.enabled = Mathf.Abs(__pos.y) < areaHeight + 5.0;
            r.transform.localPosition = __pos;
        }
        __currentOffset = __offset;
    }

    private void OnSwipe (InputSwipe.Swipe __swipe)
    {
        swipeID = __swipe.ID;
        // Upward finger movement lowers velocity. The world-space change is scaled by 4.
        velocity -= (TouchConversion.Screen2World(__swipe.Pos.current).y - TouchConversion.Screen2World(lastPos).y) * 4.0f;
        lastPos = __swipe.Pos.current;

        if (scrollHandler != null) scrollHandler(this);
    }

    private void OnSwipeComplete(InputSwipe.Swipe __swipe)
    {
        swipeID = 0;
        // With lastPos reset to 0, the first move of the next swipe is measured against position
        // 0.
        lastPos = 0.0f;
    }
}
