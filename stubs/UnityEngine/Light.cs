// Stand-in for Unity's engine: Light (a scene light; nothing is lit).
namespace UnityEngine
{
    public sealed class Light : Behaviour
    {
    }
}
