namespace Solrilor.Soldatia.Core.ProtocolManagement.Command;

/// <summary>
/// Load command a list of models and return the result
/// </summary>
/// <typeparam name="TOutput">The Models that will be returned by a load command</typeparam>
public class LoadCommand<TOutput>
{
    /// <summary>
    /// Nullable; Run returns default when it is absent.
    /// </summary>
    private readonly Func<int, Task<TOutput>>? _command;
    private readonly int _deviceId;
    
    /// <summary>
    /// Create a load command, the command must receive the convention (int deviceId) and this indicates a source of load, like database or file for example
    /// </summary>
    /// <param name="deviceId">Device identification data</param>
    /// <param name="func">Function for load command, receive a deviceId and return a TOutput type</param>
    public LoadCommand(int deviceId, Func<int, Task<TOutput>> func)
    {
        _deviceId = deviceId;
        _command = func;
    }
    
    /// <summary>
    /// Returns default when the function is missing or throws synchronously; a failure inside the
    /// returned task is not caught.
    /// </summary>
    public Task<TOutput> Run()
    {
        // for compatibility we must check nulls...
        if (_command != null)
        {
            try
            {
                return _command.Invoke(_deviceId);
            }
            catch
            {
                return Task.FromResult<TOutput>(default!);
            }
        }

        return Task.FromResult<TOutput>(default!);
    }
}
