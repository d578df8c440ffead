/// <summary>
/// Split sides and corners: four edges and four corners.
/// </summary>
public enum SplitType
{
    Left,
    Right,
    Top,
    Bottom,
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight,
}
