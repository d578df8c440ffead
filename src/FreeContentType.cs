/// <summary>
/// Free content kinds FreeContinue, FreeLevel and FreeCash, with None as the zero default.
/// </summary>
public enum FreeContentType
{
    None,
    FreeContinue,
    FreeLevel,
    FreeCash,
}
