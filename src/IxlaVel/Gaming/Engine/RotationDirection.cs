/*
 * Rotation direction None, Left or Right, with None as the zero default.
 */
using System;

namespace IxlaVel.Gaming.Engine
{
    [Serializable]
    public enum RotationDirection
    {
        None,
        Left,
        Right
    }
}
