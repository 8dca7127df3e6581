using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the errors that ErrorCollection forwards and reports them to a file. It must not log
/// through Debug, which would come back through ErrorCollection.
/// </summary>
public class Logger
{
    private static List<string> errors = new List<string>();

    public static string ReportPath
    {
        get { return Path.Combine(Application.persistentDataPath, "ErrorReport.txt"); }
    }

    public static void LogError(string msg)
    {
        errors.Add(msg);
    }

    /// <summary>
    /// Appends the kept errors to the report file and empties the list.
    /// </summary>
    public static void CheckReportError()
    {
        if (errors.Count == 0)
        {
            return;
        }
        Directory.CreateDirectory(Application.persistentDataPath);
        File.AppendAllLines(ReportPath, errors);
        errors.Clear();
    }
}
