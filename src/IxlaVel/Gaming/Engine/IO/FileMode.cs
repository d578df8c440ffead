/*
 * File modes CreateOverwirte, Append and Open. This type is separate from System.IO.FileMode, so
 * qualify the name where both namespaces are imported.
 */
namespace IxlaVel.Gaming.Engine.IO
{
    public enum FileMode
    {
        CreateOverwirte,
        Append,
        Open
    }
}
