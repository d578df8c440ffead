/// <summary>
/// Axes a view may scroll on: None, Horizontal, Vertical or Both.
/// </summary>
public enum ScrollableAxis
{
    None,
    Horizontal,
    Vertical,
    Both,
}
