/// <summary>
/// Values +1 and -1, so casting to int gives a sign multiplier.
/// </summary>
public enum ScrollDirection
{
    Positive = 1,
    Nagative = -1,
}
