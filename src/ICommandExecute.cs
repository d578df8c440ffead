/// <summary>
/// Command with a single, parameterless Execute entry point.
/// </summary>
public interface ICommandExecute
{
    void Execute();
}
