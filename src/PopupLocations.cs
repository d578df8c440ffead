/// <summary>
/// Screen placement for a popup, with None as the zero default.
/// </summary>
public enum PopupLocations
{
    None,
    Center,
    Top,
    Bottom,
}
