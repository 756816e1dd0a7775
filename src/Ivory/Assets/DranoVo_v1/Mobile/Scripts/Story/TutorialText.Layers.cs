using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class TutorialText
{
    // The coroutine that runs on each layer
    private Dictionary<int, Coroutine> _layers = new Dictionary<int, Coroutine>();

    public Coroutine MapCoroutineToLayer ( int __layer, IEnumerator __routine )
    {
        _layers[__layer] = StartCoroutine(__routine);
        return _layers[__layer];
    }

    // Runs the action once the layer's coroutine has ended
    public IEnumerator MapCoroutineToLayer ( int __layer, Action __action )
    {
        if (_layers.ContainsKey(__layer)) yield return _layers[__layer];
        __action();
    }
}
