/*
 * Setting targets None (0), Position (1) and Scale (3), so no member has the value 2.
 */
namespace IxlaVel.Gaming.Engine
{
    public enum SettingOption
    {
        None,
        Position,
        Scale = 3
    }
}
