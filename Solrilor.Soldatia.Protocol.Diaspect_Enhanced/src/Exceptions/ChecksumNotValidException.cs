/*
 * Exception that Message.Create throws when a 16-byte frame's last byte does not match the
 * computed checksum. Create does not catch it, so it reaches the caller.
 */
using System;
using System.Runtime.Serialization;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Exceptions;

[Serializable]
public class ChecksumNotValidException : Exception
{
    public ChecksumNotValidException()
    {
    }

    public ChecksumNotValidException(string message)
        : base(message)
    {
    }

    public ChecksumNotValidException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    protected ChecksumNotValidException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
