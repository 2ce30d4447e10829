// Stand-in for UnityEngine.Time: the clock the host's loop advances (scaled and real).
namespace UnityEngine
{
    public static class Time
    {
        static float scaledDelta;
        internal static bool inFixedStep;

        public static float time { get; private set; }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : scaledDelta; } }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; }
        public static float timeScale { get; set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        public static int frameCount { get; private set; }
        static float levelLoadTime;

        static Time() { ResetClock(); }
        internal static void ResetClock()
        {
            time = 0; scaledDelta = 0; unscaledDeltaTime = 0; realtimeSinceStartup = 0; frameCount = 0;
            fixedDeltaTime = 0.02f; timeScale = 1f; levelLoadTime = 0; inFixedStep = false;
        }
        internal static void BeginFrame(float realDelta)
        {
            frameCount++;
            unscaledDeltaTime = realDelta;
            realtimeSinceStartup += realDelta;
            // This stub has no cap here, while Unity limits deltaTime to Time.maximumDeltaTime, so
            // a long frame gives a large step here.
            scaledDelta = realDelta * timeScale;
            time += scaledDelta;
        }
        internal static void LevelLoaded() { levelLoadTime = time; }
    }
}
