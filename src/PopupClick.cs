/// <summary>
/// Handler type for a popup button click, receiving a string for the button.
/// </summary>
public delegate void PopupClick(string btn);
