/// <summary>
/// Two size bases for swipes: ScreenSize or ScrollAreaSize.
/// </summary>
public enum SwipeDelaOn
{
    ScreenSize,
    ScrollAreaSize,
}
