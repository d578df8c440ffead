// Stand-in for Unity's engine: Texture, Texture2D (nothing is decoded) and Sprite.
namespace UnityEngine
{
    public class Texture : Object
    {
        protected Texture()
        {
        }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }

        public bool LoadImage(byte[] data)
        {
            // Any non-empty bytes succeed here; Unity fails on undecodable data.
            if (data == null || data.Length == 0)
                return false;
            return true;
        }
    }

    public sealed class Sprite : Object
    {
        Sprite()
        {
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite();
        }
    }
}
