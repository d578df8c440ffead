/// <summary>
/// Effect on pause state: leave it Unchanged, Pause, or Unpause.
/// </summary>
public enum PauseEffect
{
    Unchanged,
    Pause,
    Unpause,
}
