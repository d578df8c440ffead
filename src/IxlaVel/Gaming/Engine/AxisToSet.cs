/*
 * Single axes or axis combinations to apply a value to, from X alone to XYZ.
 */
namespace IxlaVel.Gaming.Engine
{
    public enum AxisToSet
    {
        X,
        Y,
        Z,
        XY,
        XZ,
        YZ,
        XYZ
    }
}
