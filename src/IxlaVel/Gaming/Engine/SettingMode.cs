/*
 * Whether a setting change is applied as Addition or Subtraction.
 */
namespace IxlaVel.Gaming.Engine
{
    public enum SettingMode
    {
        Addition,
        Subtraction
    }
    
}
