/// <summary>
/// Call targets: Notification, OnlyOnSelf, SelfAndChildern, or Selected.
/// </summary>
public enum MethodCallTypes
{
    Notification,
    OnlyOnSelf,
    SelfAndChildern,
    Selected,
}
