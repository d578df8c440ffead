/// <summary>
/// Ways an animation repeats: once, in a loop, or ping-pong.
/// </summary>
public enum AnimationType
{
    Once,
    Loop,
    PingPong,
}
