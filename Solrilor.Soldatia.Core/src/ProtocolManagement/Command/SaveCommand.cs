namespace Solrilor.Soldatia.Core.ProtocolManagement.Command;

/// <summary>
/// Save command for save models in any storage,
/// </summary>
/// <typeparam name="Input">Model that need save</typeparam>
public class SaveCommand<Input>
{
    /// <summary>
    /// Nullable; only the private constructor leaves it unset.
    /// </summary>
    private readonly Func<int, Input, Task>? _command;
    private readonly int _deviceId;

    private SaveCommand()
    {
    }

    /// <summary>
    /// Create a load command, the command must receive the convention (int deviceId, Input input)
    /// and this indicates a storage for save a model inside input
    /// </summary>
    /// <param name="deviceId">Device identification data</param>
    /// <param name="func">Function for save a model, receive a deviceId and a input type arguments</param>
    public SaveCommand(int deviceId, Func<int, Input, Task> func)
    {
        _deviceId = deviceId;
        _command = func;
    }

    /// <summary>
    /// A synchronous throw from the function gives a completed task, so the save is not reported as
    /// failed; an exception inside the returned task is passed on.
    /// </summary>
    public Task Run(Input input)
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
                return Task.FromResult<Task>(null!);
            }
        }

        return Task.FromResult<Task>(null!);
    }
}
