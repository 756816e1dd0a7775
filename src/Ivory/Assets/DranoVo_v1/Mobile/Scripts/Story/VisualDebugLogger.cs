/*
 * Shows the last ten log messages on screen. It listens to the log only while enabled, drops the
 * oldest message beyond ten and draws each message as a 20-pixel row in OnGUI.
 */
using System.Collections.Generic;
using UnityEngine;

public class VisualDebugLogger : MonoBehaviour
{
    private const int MAX_LINES = 10;

    private List<string> _lines = new List<string>();

    protected void OnEnable()
    {
        Application.logMessageReceived += OnLog;
    }

    protected void OnDisable()
    {
        Application.logMessageReceived -= OnLog;
    }

    private void OnLog(string __message, string __stackTrace, LogType __type)
    {
        _lines.Add(__message);
        if (_lines.Count > MAX_LINES) _lines.RemoveAt(0);
    }

    protected void OnGUI()
    {
        for (int i = 0; i < _lines.Count; i++)
        {
            GUI.Label(new Rect(10, 10 + i * 20, Screen.width - 20, 20), _lines[i]);
        }
    }
}
