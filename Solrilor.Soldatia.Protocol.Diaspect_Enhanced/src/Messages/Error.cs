/*
 * Pairs an error id with the request id it refers to, either read from a device reply or built
 * locally.
 */
using System;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

internal class Error : Message
{
    private Error(Constants.ErrorsId id, int requestId)
    {
        ErrorId = id;
        RequestId = requestId;
    }

    public Error(in ReadOnlySpan<byte> data)
    {
        ErrorId = (Constants.ErrorsId) data[1];
        RequestId = Convert.ToInt16(data[2]);
    }

    /// <summary>
    /// Builds a new instance on each access, always with request id 1.
    /// </summary>
    public static Error MemoryUnavailable => new(Constants.ErrorsId.MEM_Unavailable, 1);
    public Constants.ErrorsId ErrorId { get; }

    public int RequestId { get; }

    public override string ToString()
    {
        // Enum.GetName returns null for an id outside the enum, which prints as an empty name
        // before the colon.
        return $"{Enum.GetName(typeof(Constants.ErrorsId),ErrorId)}:{RequestId}";
    }
}
