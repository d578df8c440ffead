/// <summary>
/// Side for a squeeze or stretch effect: Left, Right, Top or Bottom.
/// </summary>
public enum SqueezStretchType
{
    Left,
    Right,
    Top,
    Bottom,
}
