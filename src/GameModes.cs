/// <summary>
/// Play modes RegularEndLess, Timed and Move, numbered 0 to 2.
/// </summary>
public enum GameModes
{
    RegularEndLess,
    Timed,
    Move,
}
