/*
 * Exception that Message.Create catches while building a message from a frame; Create returns
 * Error.MemoryUnavailable in its place instead of letting it propagate.
 */
using System;
using System.Runtime.Serialization;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Exceptions;

[Serializable]
public class MemoryCorruptedException : Exception
{
    public MemoryCorruptedException()
    {
    }

    public MemoryCorruptedException(string message)
        : base(message)
    {
    }

    public MemoryCorruptedException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    protected MemoryCorruptedException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
