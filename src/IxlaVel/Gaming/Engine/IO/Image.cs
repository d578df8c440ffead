using UnityEngine;

namespace IxlaVel.Gaming.Engine.IO
{
    public static class Image
    {
        /// <summary>
        /// A texture made from the image file at path, or null when there is no such file.
        /// </summary>
        public static Texture2D LoadTextrure(string path)
        {
            if (!System.IO.File.Exists(path))
                return null;
            Texture2D texture = new Texture2D(2, 2);
            texture.LoadImage(System.IO.File.ReadAllBytes(path));
            return texture;
        }
    }
}
