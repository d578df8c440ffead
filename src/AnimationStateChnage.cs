/// <summary>
/// Eight animation change events, from Start to End, plus loop restarts, ping-pong turns and
/// ongoing play.
/// </summary>
public enum AnimationStateChnage
{
    Start,
    Stop,
    Resume,
    Pause,
    End,
    LoopStartAgain,
    PingPongChange,
    Playing,
}
