namespace Solrilor.Soldatia.Core.ProtocolManagement.Command;

/// <summary>
/// Save with result command for operate a storage resource that return something,
/// One defined situation that can use this command is for authentication when bar-codes are used as access control
/// For example, when reader is scanning a bar-codes and need a result to announce a positive or negative green light (access granted)...
/// </summary>
/// <typeparam name="Input">Model that need save</typeparam>
/// <typeparam name="Result">Model that will be returned</typeparam>
public class SaveWithResultCommand<Input, Result>
{
    /// <summary>
    /// Nullable; only the private constructor leaves it unset.
    /// </summary>
    private readonly Func<int, Input, Task<Result>>? _command;
    private readonly int _deviceId;
    
    private SaveWithResultCommand()
    {
    }

    /// <summary>
    /// Create a save command with result
    /// </summary>
    /// <param name="deviceId">Device identification</param>
    /// <param name="func">operation->[input]->(Storage)->[return]->Result</param>
    public SaveWithResultCommand(int deviceId, Func<int, Input, Task<Result>> func)
    {
        _deviceId = deviceId;
        _command = func;
    }

    /// <summary>
    /// Returns default Result when the function is missing or throws synchronously, so a caller
    /// cannot tell a failure from a default result.
    /// </summary>
    public Task<Result> Run(Input input)
    {
        // for compatibility we must check nulls...
        if (_command != null)
        {
            try
            {
                return _command.Invoke(_deviceId, input);
            }
            catch
            {
                return Task.FromResult<Result>(default!);
            }
        }

        return Task.FromResult<Result>(default!);
    }
}
