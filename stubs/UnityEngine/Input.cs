// Stand-in for Unity's engine: Input (mouse and touches, as the host feeds them), Touch and TouchPhase.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static Vector3 mouse;
        internal static readonly bool[] requested = new bool[3];
        static readonly bool[] held = new bool[3];
        static readonly bool[] down = new bool[3];
        static readonly bool[] up = new bool[3];
        internal static Touch[] pendingTouches;
        static Touch[] current = new Touch[0];

        // Screen pixels, bottom-left origin.
        public static Vector3 mousePosition { get { return mouse; } }

        /// <summary>
        /// Only buttons 0 to 2 exist here and a higher index throws, while Unity also takes further
        /// mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }

        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }

        // No keyboard or joystick axes here.
        public static float GetAxis(string axisName)
        {
            // Every axis name gives 0 here, where Unity reads the configured axes and throws for a
            // name that is not set up.
            return 0f;
        }

        // At the start of a frame: down/up where the requested state differs from the last frame's.
        internal static void NextFrame()
        {
            for (int button = 0; button < held.Length; button++)
            {
                down[button] = requested[button] && !held[button];
                up[button] = !requested[button] && held[button];
                held[button] = requested[button];
            }
            if (pendingTouches != null)
            {
                current = pendingTouches;
                pendingTouches = null;
            }
        }

        internal static void Reset()
        {
            mouse = Vector3.zero;
            for (int button = 0; button < held.Length; button++)
                requested[button] = held[button] = down[button] = up[button] = false;
            pendingTouches = null;
            current = new Touch[0];
        }
    }
}
