// Stand-in for Unity's engine: SceneManager and Scene (loading a scene names the active one; nothing is unloaded).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    public static class SceneManager
    {
        static string activeScene = "";

        public static void LoadScene(string sceneName)
        {
            activeScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene(activeScene);
        }

        internal static void Reset()
        {
            activeScene = "";
        }
    }
}
