using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// Mouse input in screen pixels with a top-left origin, read from UnityEngine.Input at each call.
    /// The Touch* positions hold the sentinel (int.MinValue, int.MinValue) whenever their phase
    /// does not hold, so no touch zone contains them.
    /// </summary>
    public class IxlaVelInput : SingletonAuto<IxlaVelInput>
    {
        private static readonly Vector2 invalidPosition = new Vector2(int.MinValue, int.MinValue);

        public Vector2 MousePosition
        {
            get
            {
                Vector3 mouse = Input.mousePosition;
                return new Vector2(mouse.x, Screen.height - mouse.y);
            }
        }

        public bool IsTouchDown
        {
            get { return Input.GetMouseButtonDown(0); }
        }

        public bool IsTouchUp
        {
            get { return Input.GetMouseButtonUp(0); }
        }

        public bool IsTouchPressed
        {
            get { return Input.GetMouseButton(0); }
        }

        public Vector2 TouchDown
        {
            get { return IsTouchDown ? MousePosition : invalidPosition; }
        }

        public Vector2 TouchUp
        {
            get { return IsTouchUp ? MousePosition : invalidPosition; }
        }

        public Vector2 TouchPressed
        {
            get { return IsTouchPressed ? MousePosition : invalidPosition; }
        }
    }
}
