// Stand-in for Unity's engine: Host, the part Unity and the phone play (running frames, input, device events, reset).
using System;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 60f;

        static TextWriter log;
        static bool logSet;

        // Clock, input, Start, Update, invokes, coroutines, end of frame, destroys.
        public static void Frame()
        {
            Runtime.Frame();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Frame();
        }

        // Frames until that much unscaled time has passed.
        public static void RunSeconds(float seconds)
        {
            Frames((int)Math.Ceiling(seconds / FrameTime - 0.001));
        }

        // Everything back to a fresh start (objects go with no callbacks), then Resetting.
        public static void Reset()
        {
            Runtime.Reset();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Screen.Reset();
            Application.Reset();
            QualitySettings.Reset();
            RenderSettings.Reset();
            AudioListener.pause = false;
            TouchScreenKeyboard.open = null;
            SceneManager.Reset();
            if (Resetting != null)
                Resetting();
        }

        public static event Action Resetting;

        public static void ApplicationPause(bool paused)
        {
            Runtime.Broadcast("OnApplicationPause", true, paused);
        }

        public static void ApplicationQuit()
        {
            Runtime.Broadcast("OnApplicationQuit", false, null);
        }

        // Screen pixels, bottom-left origin.
        public static Vector3 MousePosition
        {
            get { return Input.mouse; }
            set { Input.mouse = value; }
        }

        // From the start of the next frame; that frame GetMouseButtonDown/Up tell the change.
        public static void SetMouseButton(int button, bool pressed)
        {
            Input.requested[button] = pressed;
        }

        // What Input.touches returns from the next frame on.
        public static void SetTouches(params Touch[] touches)
        {
            Input.pendingTouches = touches == null ? new Touch[0] : (Touch[])touches.Clone();
        }

        public static bool FinishKeyboard(string text)
        {
            return TouchScreenKeyboard.Finish(text);
        }

        public static NetworkReachability Reachability
        {
            get { return Application.reachability; }
            set { Application.reachability = value; }
        }

        public static void SetScreen(int width, int height)
        {
            Screen.Set(width, height);
        }

        // Where Debug and the device's prints go: Console.Out unless set; null is silent.
        public static TextWriter Log
        {
            get { return logSet ? log : Console.Out; }
            set
            {
                log = value;
                logSet = true;
            }
        }
    }
}
