// Stand-in for Unity's engine: Camera, always orthographic, with Unity's world/viewport/screen conversions.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        // Half the view's height in world units.
        public float orthographicSize { get; set; } = 5f;

        // The part of the screen it draws to, in 0..1 from the bottom-left.
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public float aspect
        {
            get { return (Screen.width * rect.width) / (Screen.height * rect.height); }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(
                (position.x - eye.x) / (2f * orthographicSize * aspect) + 0.5f,
                (position.y - eye.y) / (2f * orthographicSize) + 0.5f,
                position.z - eye.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(
                (position.x - 0.5f) * 2f * orthographicSize * aspect + eye.x,
                (position.y - 0.5f) * 2f * orthographicSize + eye.y,
                position.z + eye.z);
        }

        // Screen pixels, bottom-left origin.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 viewport = WorldToViewportPoint(position);
            Rect view = rect;
            return new Vector3((view.x + viewport.x * view.width) * Screen.width, (view.y + viewport.y * view.height) * Screen.height, viewport.z);
        }
    }
}
