// This project's own stand-in for UnityEngine.Application (not Unity's code). persistentDataPath is
// a setting: the environment variable UNITY_PERSISTENT_DATA_PATH, else a folder under the user's
// home. Quit asks the host to stop. See README.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }

    public static partial class Application
    {
        public const string PersistentDataPathVariable = "UNITY_PERSISTENT_DATA_PATH";

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event Action quitting;
        /// <summary>Raised by the host each frame after LateUpdate, where Unity renders.</summary>
        public static event Action onBeforeRender;
        internal static void BeforeRender() => onBeforeRender?.Invoke();

        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable(PersistentDataPathVariable);
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", companyName, productName);
                Directory.CreateDirectory(path);
                return path;
            }
        }
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static string unityVersion => "stand-in";
        public static string productName { get; } = "Game";
        public static string companyName { get; } = "DefaultCompany";
        public static int targetFrameRate { get; set; } = -1;

        public static void Quit() => Quit(0);
        /// <summary>
        /// This stub ignores exitCode, unlike Unity, where it becomes the exit code of the player's
        /// process.
        /// </summary>
        public static void Quit(int exitCode)
        {
            EngineHost.RequestQuit();
        }
        /// <summary>
        /// This stub only logs the URL, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log($"OpenURL: {url}");

        internal static void RaiseQuitting() => quitting?.Invoke();
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }
}
