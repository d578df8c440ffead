/// <summary>
/// HTTP verbs GET and POST, numbered 0 and 1.
/// </summary>
public enum WebMethod
{
    GET,
    POST,
}
