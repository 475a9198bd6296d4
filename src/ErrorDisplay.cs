/*
 * Collects the text of every log message, without stack traces, into one growing string while
 * enabled. It draws that string in a scrollable on-screen label only when Log is true.
 */
using UnityEngine;

public class ErrorDisplay : MonoBehaviour
{
    string m_logs;
    public bool Log;
    Vector2 m_scroll;

    internal void OnEnable()
    {
        Application.RegisterLogCallback(HandleLog);
    }

    internal void OnDisable()
    {
        Application.RegisterLogCallback(null);
    }

    void HandleLog(string logString, string stackTrace, LogType type)
    {
        m_logs = m_logs + logString + "\n";
    }


    internal void OnGUI()
    {
        if (Log == false) { return; }
        m_scroll = GUILayout.BeginScrollView(m_scroll);
        GUILayout.Label(m_logs);
        GUILayout.EndScrollView();
    }
   
}
