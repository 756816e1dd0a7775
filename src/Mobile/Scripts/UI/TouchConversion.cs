/*
 * Maps a screen y to a world point through the main camera, at screen x zero and camera distance
 * zero.
 */
using UnityEngine;

namespace UTILITIES
{
    public static class TouchConversion
    {
        public static Vector3 Screen2World(float __screenY)
        {
            return Camera.main.ScreenToWorldPoint(new Vector3(0.0f, __screenY, 0.0f));
        }
    }
}
