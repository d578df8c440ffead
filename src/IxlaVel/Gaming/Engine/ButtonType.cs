using System;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// Defines The Button Collider Types.
    /// </summary>
    [Serializable]
	public enum ButtonType
	{
		/// <summary>
		/// Ray is 0, the default collider type.
		/// </summary>
		Ray,
		Rect,
	}
}
