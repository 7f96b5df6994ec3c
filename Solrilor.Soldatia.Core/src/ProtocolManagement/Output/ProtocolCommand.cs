namespace Solrilor.Soldatia.Core.ProtocolManagement.Output;

/// <summary>
/// Representation of a protocol command that can be sent on conversation request <see cref="ProtocolOutput"/>
/// </summary>
public readonly struct ProtocolCommand : IEquatable<ProtocolCommand>
{
    /// <summary>
    /// Command data
    /// </summary>
    public readonly ReadOnlyMemory<byte> DataToSend;

    /// <summary>
    /// The default value has empty data, so it compares equal to any command whose first byte is
    /// 0x00.
    /// </summary>
    public static ProtocolCommand NoCommand => default;

    /// <summary>
    /// Acknowledge command ASCII(ACK) -> [0x06]
    /// </summary>
    public static ProtocolCommand ACK { get; }

    /// <summary>
    /// Enquire command ASCII(ENQ) -> [0x05]
    /// </summary>
    public static ProtocolCommand ENQ { get; }

    /// <summary>
    /// Negative Acknowledge command ASCII(NAK) -> [0x15]
    /// </summary>
    public static ProtocolCommand NAK { get; }

    /// <summary>
    /// End of transmission ASCII(EOT) -> [0x04]
    /// </summary>
    public static ProtocolCommand EOT { get; }

    /// <summary>
    /// End of transmission + Enquire ASCII(EOT) + ASCII(ENQ)
    /// </summary>
    public static ProtocolCommand EOT_ENQ { get; }

    /// <summary>
    /// All five commands share one backing array, so EOT_ENQ covers the same bytes as EOT followed
    /// by ENQ.
    /// </summary>
    static ProtocolCommand()
    {
        // Order matters: the slices below index into this array by position.
        Memory<byte> sharedBuffer = new byte[] {0x06, 0x15, 0x04, 0x05};
        ACK = new ProtocolCommand(sharedBuffer.Slice(0, 1));
        NAK = new ProtocolCommand(sharedBuffer.Slice(1, 1));
        EOT = new ProtocolCommand(sharedBuffer.Slice(2, 1));
        ENQ = new ProtocolCommand(sharedBuffer.Slice(3, 1));
        EOT_ENQ = new ProtocolCommand(sharedBuffer.Slice(2, 2));
    }

    /// <summary>
    /// Create a new instance of <see cref="ProtocolCommand"/>
    /// </summary>
    /// <param name="dataToSend">Interpreted command bytes</param>
    public ProtocolCommand(in ReadOnlyMemory<byte> dataToSend)
    {
        DataToSend = dataToSend;
    }
    

    /// <summary>
    /// Gets a hash code for this instance.
    /// </summary>
    /// <returns>Hash code</returns>
    public override int GetHashCode() => DataToSend.GetHashCode();

    /// <summary>
    /// ProtocolCommand equals operator, when first byte is equal consider equals. 
    /// </summary>
    /// <param name="x">Left parameter</param>
    /// <param name="y">Right parameter</param>
    /// <returns>True if <see cref="FirstOrZero"/> is equals on both parameters</returns>
    public static bool operator ==(ProtocolCommand x, ProtocolCommand y) => x.FirstOrZero == y.FirstOrZero;

    /// <summary>
    /// ProtocolCommand not equals operator, when first byte is not equal consider not equals.
    /// </summary>
    /// <param name="x">Left parameter</param>
    /// <param name="y">Right parameter</param>
    /// <returns>True if first byte of command is not equal</returns>
    public static bool operator !=(ProtocolCommand x, ProtocolCommand y) => x.FirstOrZero != y.FirstOrZero;

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// when first byte is equal consider equals. 
    /// </summary>
    /// <param name="obj">An object to compare with this object</param>
    /// <returns>True if <see cref="FirstOrZero"/> is equals between objects compared</returns>
    public override bool Equals(object? obj)
    {
        if (obj is ProtocolCommand command)
        {
            return command.FirstOrZero == FirstOrZero;
        }

        return false;
    }

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// when first byte is equal consider equals. 
    /// </summary>
    /// <param name="other">Other instance to compare with this instance</param>
    /// <returns>True if <see cref="FirstOrZero"/> is equals between objects compared</returns>
    public bool Equals(ProtocolCommand other) => FirstOrZero == other.FirstOrZero;

    /// <summary>
    /// Multi-byte commands are decoded as UTF-8 text; single bytes are named by control character.
    /// </summary>
    public override string ToString()
    {
        if (DataToSend.Length == 0)
        {
            return string.Empty;
        }

        if (DataToSend.Length > 1)
        {
            return System.Text.Encoding.UTF8.GetString(DataToSend.Span);
        }

        return DataToSend.Span[0] switch
        {
            0x06 => "ACK",
            0x05 => "ENQ",
            0x15 => "NAK",
            0x04 => "EOT",
            0x00 => "NUL",
            _ => "Unknown command"
        };
    }

    /// <summary>
    /// Return first byte of command if command has valid length, return 0 if there is no bytes on command
    /// </summary>
    internal byte FirstOrZero => DataToSend.Length == 0 ? (byte) 0 : DataToSend.Span[0];
}
