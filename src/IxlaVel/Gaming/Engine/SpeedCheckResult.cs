/*
 * Result of a speed check: the speed as a double and its SpeedClass band.
 */
namespace IxlaVel.Gaming.Engine
{
    public struct SpeedCheckResult
    {
        public double Speed;
        public SpeedClass Class;
    }
}
