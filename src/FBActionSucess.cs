/// <summary>
/// Parameterless, void-returning callback type for a successful Facebook action.
/// </summary>
public delegate void FBActionSucess();
