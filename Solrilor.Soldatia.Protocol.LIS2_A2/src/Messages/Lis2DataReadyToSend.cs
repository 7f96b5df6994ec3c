namespace Solrilor.Soldatia.Protocol.LIS2_A2.Messages;

using System;

/// <summary>
/// Bytes handed to the transport layer as one unit.
/// </summary>
public class Lis2DataReadyToSend
{
    public Lis2DataReadyToSend(ReadOnlyMemory<byte> data)
    {
        Data = data;
    }
    /// <summary>
    ///     A read-only memory that represents the data ready to be sent.
    /// </summary>
    public ReadOnlyMemory<byte> Data { get; }
}
