namespace Solrilor.Soldatia.Core.ProtocolManagement;

/// <summary>
/// Protocol message
/// </summary>
public class ProtocolMessage
{
    /// <summary>
    /// Data received in bytes array
    /// </summary>
    public readonly ReadOnlyMemory<byte> RawInput;
    
    /// <summary>
    /// Base protocol message class
    /// </summary>
    /// <param name="rawInput">Bytes received</param>
    public ProtocolMessage(ReadOnlyMemory<byte> rawInput)
    {
        // A message built from raw bytes; Message stays null.
        RawInput = rawInput;
        Message = null;
    }
    /// <summary>
    /// A message that carries an object instead of bytes; RawInput is empty.
    /// </summary>
    public ProtocolMessage(Object message)
    {
        RawInput = ReadOnlyMemory<byte>.Empty;
        Message = message;
    }
    
    public readonly object? Message = null;
}
