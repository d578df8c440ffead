/// <summary>
/// Twitter actions: None, Tweet, Follow or UnFollow.
/// </summary>
public enum TWAction
{
    None,
    Tweet,
    Follow,
    UnFollow,
}
