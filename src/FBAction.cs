/// <summary>
/// Numbered Facebook actions. None is -1 and the rest run from 1 to 14, so no member has the value
/// 0.
/// </summary>
public enum FBAction
{
    None = -1,
    ReadPermission = 1,
    PublishPermission = 2,
    Post = 3,
    Invite = 4,
    PostScore = 5,
    MyInfo = 6,
    GetMyScore = 7,
    GetFriendList = 8,
    GetFriendScore = 9,
    Like = 10,
    AppRequest = 11,
    CreateGameGroup = 12,
    JoinGameGroup = 13,
    CheckFBMP = 14,
}
