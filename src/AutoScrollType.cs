/// <summary>
/// Auto-scroll modes None, Repeat and Pinpong, with None as the zero default.
/// </summary>
public enum AutoScrollType
{
    None,
    Repeat,
    Pinpong,
}
