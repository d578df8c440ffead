using System;

/// <summary>
/// Basis for touch zone borders: None, ScreenSize or RectSize.
/// </summary>
[Serializable]
public enum TouchZoneBorderBase
{
    None,
    ScreenSize,
    RectSize,
}
