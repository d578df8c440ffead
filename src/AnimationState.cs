/// <summary>
/// Playback state of an animation: Play, Pause or Stop.
/// </summary>
public enum AnimationState
{
    Play,
    Pause,
    Stop,
}
