/// <summary>
/// Parameterless handler type for a free continue result.
/// </summary>
public delegate void FreeContinueSucessEventHandler();
