using UnityEngine;

namespace IxlaVel.Gaming.Engine.IO
{
    /// <summary>
    /// Files under the app's persistent data folder. System.IO is written out in full here,
    /// since this class hides System.IO.File.
    /// </summary>
    public static class File
    {
        /// <summary>
        /// Application.persistentDataPath ending in a slash, ready for a relative path.
        /// </summary>
        public static string DataPath()
        {
            string path = Application.persistentDataPath;
            return path.EndsWith("/") ? path : path + "/";
        }

        public static bool FileExists(string dir, string name)
        {
            return System.IO.File.Exists(System.IO.Path.Combine(dir, name));
        }

        /// <summary>
        /// Writes the bytes to dir/name, creating the folder, and replaces any file already there.
        /// </summary>
        public static void WriteFile(string dir, string name, byte[] data)
        {
            System.IO.Directory.CreateDirectory(dir);
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(dir, name), data);
        }
    }
}
