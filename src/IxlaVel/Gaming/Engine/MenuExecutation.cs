/*
 * Ways a menu item runs: SelectionTap, PitPoint, or Both.
 */
using System;

namespace IxlaVel.Gaming.Engine
{
    [Serializable]
    public enum MenuExecutation
    {
        SelectionTap,
        PitPoint,
        Both
    }
}
