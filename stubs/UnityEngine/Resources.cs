// Stand-in for Unity's engine: Resources; nothing is loaded, so there is nothing to unload.
namespace UnityEngine
{
    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation(true);
        }
    }
}
