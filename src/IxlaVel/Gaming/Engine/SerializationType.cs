using System;

namespace IxlaVel.Gaming.Engine
{
	/// <summary>
	/// Type of Serialization mechanism.
	/// Like Xml Serialization / Json Serialization / Binary Serialization
	/// </summary>
    [Serializable]
	public enum SerializationType
	{
        /// <summary>
        /// XML is 0, the default mechanism.
        /// </summary>
        XML,				// Xml Serialization
		Binary,				// Binary Serialization
        Json                // Json Serialization
	}
}
