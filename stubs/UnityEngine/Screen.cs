// Stand-in for Unity's engine: Screen, the phone's screen size (720 x 1280 unless the host sets another).
namespace UnityEngine
{
    public static class Screen
    {
        static int screenWidth = 720;
        static int screenHeight = 1280;

        public static int width { get { return screenWidth; } }
        public static int height { get { return screenHeight; } }

        // Unity's default, SleepTimeout.SystemSetting.
        public static int sleepTimeout { get; set; } = -2;

        internal static void Set(int width, int height)
        {
            screenWidth = width;
            screenHeight = height;
        }

        internal static void Reset()
        {
            Set(720, 1280);
            sleepTimeout = -2;
        }
    }
}
