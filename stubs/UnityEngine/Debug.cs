// This project's own stand-in for UnityEngine.Debug, LogType and UnityException (not Unity's code):
// the log goes to standard output and to Application.logMessageReceived; drawing calls are plain.
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public partial class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }



    public static partial class Debug
    {
        /// <summary>Whether log lines are written to standard output (the host may turn it off).</summary>
        public static bool writeToConsole = true;

        /// <summary>
        /// Fixed at true in this stub; Unity gives true only in the editor and in development
        /// builds.
        /// </summary>
        public static bool isDebugBuild => true;

        static void Write(LogType type, object message, string stackTrace = "")
        {
            string text = message?.ToString() ?? "Null";
            if (writeToConsole)
                Console.WriteLine(type == LogType.Log ? text : $"{type}: {text}");
            Application.RaiseLog(text, stackTrace, type);
        }

        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception?.GetType().Name + ": " + exception?.Message, exception?.StackTrace ?? "");
        public static void LogException(Exception exception, Object context) => LogException(exception);
        /// <summary>
        /// Draws nothing here, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true) { }
    }
}
