/// <summary>
/// Executable command that adds a ReleaseResources step for use in sequences.
/// </summary>
public interface ICommandSequenceExecute : ICommandExecute
{
    void ReleaseResources();
}
