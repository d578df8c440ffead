// Stand-in for Unity's engine: Time, a simulated clock that Host advances 1/60 s a frame.
namespace UnityEngine
{
    public static class Time
    {
        // Kept in double so long runs do not drift.
        internal static double now;
        internal static double unscaledNow;
        static float scale = 1f;

        public static float time { get { return (float)now; } }
        /// <summary>
        /// Simulated unscaled time here, not Unity's real wall-clock time.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)unscaledNow; } }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Equals deltaTime here; Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value; }
        }

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = Host.FrameTime;
            deltaTime = unscaledDeltaTime * scale;
            now += deltaTime;
            unscaledNow += unscaledDeltaTime;
        }

        internal static void Reset()
        {
            now = 0.0;
            unscaledNow = 0.0;
            scale = 1f;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            frameCount = 0;
        }
    }
}
