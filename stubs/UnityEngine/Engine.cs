// Stand-in for the Unity engine's runtime: time, the application, logging, the device, and the
// host's part that Unity's player does (PlayerLoop: the scene and the frames it plays).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        // A player build, so the scripts' editor-only branches are not taken.
        public static bool isEditor { get { return false; } }

        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Data"); } }

        public static string persistentDataPath { get { return Path.Combine(AppContext.BaseDirectory, "persistent"); } }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            Console.WriteLine(type + ": " + condition);
            LogCallback handler = logMessageReceived;
            if (handler != null)
            {
                handler(condition, stackTrace, type);
            }
        }

        internal static void ClearLogHandlers()
        {
            logMessageReceived = null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Log(Convert.ToString(message), new StackTrace(1, true).ToString(), LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Application.Log(Convert.ToString(message), new StackTrace(1, true).ToString(), LogType.Warning);
        }

        public static void LogError(object message)
        {
            Application.Log(Convert.ToString(message), new StackTrace(1, true).ToString(), LogType.Error);
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// This machine's id (/etc/machine-id), else its name.
        /// </summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string path = "/etc/machine-id";
                return File.Exists(path) ? File.ReadAllText(path).Trim() : Environment.MachineName;
            }
        }
    }

    /// <summary>
    /// The host's part: the scene's GameObjects and the frames that Unity's player would play.
    /// </summary>
    public static class PlayerLoop
    {
        internal static List<GameObject> scene = new List<GameObject>();

        /// <summary>
        /// Starts an empty scene at time 0, as loading a new one would.
        /// </summary>
        public static void NewScene()
        {
            scene.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Application.ClearLogHandlers();
        }

        /// <summary>
        /// Plays one frame of the given length: advances Time, runs each new script's Start, then
        /// FixedUpdate, Update and LateUpdate on every script, then the InvokeRepeating calls due.
        /// </summary>
        public static void PlayFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in scene.ToArray())
            {
                if (!go.activeSelf)
                {
                    continue;
                }
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour)
                    {
                        scripts.Add((MonoBehaviour)c);
                    }
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
            foreach (string message in new string[] { "FixedUpdate", "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour script in scripts)
                {
                    Send(script, message);
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                foreach (MonoBehaviour.Invocation invocation in script.invocations.ToArray())
                {
                    if (invocation.next <= Time.time)
                    {
                        invocation.next += invocation.repeatRate;
                        Send(script, invocation.methodName);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the script's method of that name, public or not, if it has one. An exception it
        /// throws is logged as LogType.Exception with its stack trace, as Unity does.
        /// </summary>
        internal static void Send(Component target, string methodName)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    try
                    {
                        method.Invoke(target, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Exception inner = e.InnerException;
                        Application.Log(inner.GetType().Name + ": " + inner.Message, inner.StackTrace, LogType.Exception);
                    }
                    return;
                }
            }
        }
    }
}
