// This project's own stand-in for UnityEngine.Time (not Unity's code): game time advanced by the
// host's frame loop, with timeScale applied to scaled time and the fixed step. See README.
namespace UnityEngine
{
    public static partial class Time
    {
        static float scaledTime, unscaled, delta, unscaledDelta, fixedClock, levelLoadTime;
        static float scale = 1f;

        public static float time => inFixedTimeStep ? fixedClock : scaledTime;
        public static float deltaTime => inFixedTimeStep ? fixedDeltaTime : delta;
        public static float unscaledTime => unscaled;
        public static float unscaledDeltaTime => unscaledDelta;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeScale { get => scale; set => scale = value < 0f ? 0f : value; }
        public static int frameCount { get; private set; }
        /// <summary>
        /// Equals the summed frame times, so it stays fixed within a frame and follows the host's
        /// frame lengths, unlike Unity, where it is real clock time that keeps running during a
        /// frame.
        /// </summary>
        public static float realtimeSinceStartup => unscaled;
        public static float timeSinceLevelLoad => scaledTime - levelLoadTime;
        public static bool inFixedTimeStep { get; internal set; }

        internal static void BeginFrame(float frameTime)
        {
            frameCount++;
            unscaledDelta = frameTime;
            unscaled += frameTime;
            delta = Mathf.Min(frameTime, maximumDeltaTime) * scale;
            scaledTime += delta;
        }

        internal static bool NextFixedStepDue()
        {
            if (fixedDeltaTime <= 0f || fixedClock + fixedDeltaTime > scaledTime + 1e-5f) return false;
            fixedClock += fixedDeltaTime;
            return true;
        }

        internal static void LevelLoaded() => levelLoadTime = scaledTime;

        internal static void ResetClock()
        {
            scaledTime = unscaled = delta = unscaledDelta = fixedClock = levelLoadTime = 0f;
            scale = 1f; frameCount = 0; fixedDeltaTime = 0.02f; maximumDeltaTime = 0.3333333f; inFixedTimeStep = false;
        }
    }
}
