/// <summary>
/// Side an icon is shown on, Left or Right.
/// </summary>
public enum IconShowSide
{
    Left,
    Right,
}
