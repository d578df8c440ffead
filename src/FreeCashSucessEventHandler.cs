/// <summary>
/// Handler type receiving a currency string and a long amount for a free cash result.
/// </summary>
public delegate void FreeCashSucessEventHandler(string currncy, long amount);
