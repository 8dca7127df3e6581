/*
 * Outside the editor, sends exceptions, errors and failed asserts from Unity's log to
 * Logger.LogError with their stack trace, and calls Logger.CheckReportError every second, starting
 * one second after Awake.
 */
using System;
using UnityEngine;

public class ErrorCollection : MonoBehaviour
{
    private void Awake()
    {
        if (!Application.isEditor)
        {
            Application.logMessageReceived += LogHandler;
            // Scheduled by method name, so renaming CheckReport stops this timer without a compile
            // error.
            InvokeRepeating("CheckReport", 1, 1);
        }
    }

    void LogHandler(string condition, string stackTrace, LogType type)
    {

        if (Application.isEditor)
        {
            return;
        }

        switch (type)
        {
            case LogType.Exception:
            case LogType.Error:
            case LogType.Assert:
                Logger.LogError(condition + " \n" + stackTrace);
                break;
        }
    }

    void CheckReport()
    {
        Logger.CheckReportError();
    }
}
