/// <summary>
/// Time units Seconds, Mintes, Hours and Days, numbered 0 to 3.
/// </summary>
public enum FierDealy
{
    Seconds,
    Mintes,
    Hours,
    Days,
}
