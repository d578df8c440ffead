// Stand-in for Unity's engine: Mesh and MeshFilter (which mesh an object shows; nothing is drawn).
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
    }

    public sealed class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }
}
