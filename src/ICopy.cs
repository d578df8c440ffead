/// <summary>
/// Generic contract for producing a copy of type T.
/// </summary>
public interface ICopy<T>
{
    T Copy();
}
