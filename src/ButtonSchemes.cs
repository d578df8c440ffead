/// <summary>
/// Button sets a popup can show. PopupMessages passes these to PopupManager.Me.ShowPopup.
/// </summary>
public enum ButtonSchemes
{
    None,
    YesNo,
    OK,
    Close,
}
