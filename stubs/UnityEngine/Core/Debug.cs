// Stand-in for UnityEngine.Debug: the log is kept (Debug.logs) and printed only when UNITY_LOG is set, as a player's log file.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static readonly List<string> logs = new List<string>();
        static readonly bool echo = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_LOG"));

        static void Write(string kind, object message)
        {
            string line = kind + (message == null ? "Null" : message.ToString());
            if (logs.Count > 1000) logs.RemoveAt(0);
            logs.Add(line);
            if (echo) Console.Error.WriteLine(line);
        }
        public static void Log(object message) { Write("", message); }
        /// <summary>
        /// The context argument is ignored in this stub, whereas Unity uses it to link the log
        /// entry to that object in the Editor.
        /// </summary>
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
        /// <summary>
        /// Both DrawLine overloads draw nothing here, whereas Unity draws the line in the Scene
        /// view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f) { }
    }
}
