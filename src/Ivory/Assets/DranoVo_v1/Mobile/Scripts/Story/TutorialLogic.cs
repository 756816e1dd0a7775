/*
 * Static receivers for tutorial events. Four take a string and an object, one takes the swiped
 * Ball, and Start takes nothing. Their bodies are empty.
 */
using UnityEngine;

public static class TutorialLogic
{
    static int step = 0;

    public static void Start()
    {
    }

    public static void OnRightBallRequested(string __eventIndex, object __param)
    {
    }

    public static void OnBallSpawned(string __eventIndex, object __param)
    {
    }

    public static void OnBallBounce(string __eventIndex, object __param)
    {
    }

    public static void OnBallDown(string __eventIndex, object __param)
    {
    }

    public static void OnBallSwipe (Ball __ball)
    {
    }
}
