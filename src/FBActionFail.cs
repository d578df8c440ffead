/// <summary>
/// Callback type for a failed Facebook action, receiving the error text.
/// </summary>
public delegate void FBActionFail(string error);
