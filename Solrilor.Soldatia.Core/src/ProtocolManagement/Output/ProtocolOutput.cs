namespace Solrilor.Soldatia.Core.ProtocolManagement.Output;

/// <summary>
/// Indicates a device communication command response output
/// </summary>
public class ProtocolOutput
{
    /// <summary>
    /// A shared output meaning no reply; IsEmpty is true for it.
    /// </summary>
    public static ProtocolOutput Empty { get; } = new ProtocolOutput(ProtocolCommand.NoCommand);

    /// <summary>
    /// Command that indicates a required command understood by protocol
    /// </summary>
    public ProtocolCommand Command { get; }
    
    /// <summary>
    /// Create a instance of <see cref="ProtocolOutput"/> object
    /// </summary>
    /// <param name="command">Command indication value</param>
    public ProtocolOutput(ProtocolCommand command)
    {
        Command = command;
    }

    /// <summary>
    /// When <see cref="ProtocolCommand"/> is default value returns true
    /// </summary>
    public bool IsEmpty => Command == ProtocolCommand.NoCommand;
}
