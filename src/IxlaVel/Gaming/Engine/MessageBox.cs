using System;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// Options for MessageBoxStyle
    /// </summary>
    [Serializable]
    public enum MessageBoxStyle
    {
        /// <summary>
        /// YesNo is 0, the default style.
        /// </summary>
        YesNo,      // Will display Yes/No Messagebox
        Ok,         // Will display Ok Messagebox
        OkCancel,   // Will display Ok-Cancel Messagebox
        YesOkNo,    // Will display Yes-No-Ok Messagebox
    }

    /// <summary>
    /// Options for MessageBoxType
    /// </summary>
    [Serializable]
    public enum MessageBoxType
    {
        /// <summary>
        /// Information is 0, the default type.
        /// </summary>
        Information,    // Selects Information type
        Warning,        // Selects Warning type
        Error           // Selects Error Type
    }

    /// <summary>
    /// DataType to hold Options Selected on Message Box
    /// </summary>
    [Serializable]
    public enum MessageResult
    {
        /// <summary>
        /// Yes is 0, so an unset result reads as Yes.
        /// </summary>
        Yes,
        No,
        Ok,
        Cancel
    }
}
