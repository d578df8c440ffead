// Stand-in for Unity's engine: TouchScreenKeyboard, the phone's on-screen keyboard, which the host finishes with a text.
namespace UnityEngine
{
    public enum TouchScreenKeyboardType
    {
        Default
    }

    public class TouchScreenKeyboard
    {
        // The one on screen, or null.
        internal static TouchScreenKeyboard open;

        TouchScreenKeyboard(string text)
        {
            this.text = text ?? "";
        }

        public static bool isSupported
        {
            get { return true; }
        }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false)
        {
            TouchScreenKeyboard keyboard = new TouchScreenKeyboard(text);
            open = keyboard;
            Debug.Write("[Device] on-screen keyboard open with \"" + keyboard.text + "\"");
            return keyboard;
        }

        public string text { get; set; }

        public bool done { get; private set; }

        // The user typed text and pressed done.
        internal static bool Finish(string text)
        {
            if (open == null)
                return false;
            TouchScreenKeyboard keyboard = open;
            open = null;
            keyboard.text = text;
            keyboard.done = true;
            return true;
        }
    }
}
