/// <summary>
/// Handler type receiving a screen name and a status string.
/// </summary>
public delegate void ScreenChangeEventHandler(string screenName, string status);
