/// <summary>
/// Popup categories passed to ShowPopup. PopupMessages uses every member except Tutorial and
/// UndoPower.
/// </summary>
public enum PopupTypes
{
    Normal,
    Tutorial,
    TutorialComplete,
    RemoveTilePower,
    SwitchTilePower,
    UndoPower,
}
