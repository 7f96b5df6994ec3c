using Solrilor.Soldatia.Core.ProtocolManagement;
using System.Buffers;

namespace Solrilor.Soldatia.Core.DeviceComponents;

/// <summary>
/// Holds helpers that cut protocol frames out of a received byte sequence.
/// </summary>
public class FrameExtraction
{
    private readonly IProtocol _protocol;

    public FrameExtraction(IProtocol protocol)
    {
        _protocol = protocol;
    }

    /// <summary>
    /// Frame covers startPosition..endPosition inclusive, and buffer is advanced past it. Example:
    /// start 2, end 5 gives a 4-byte frame and buffer then begins at offset 6.
    /// </summary>
    private Frame SliceBuffer(ref ReadOnlySequence<byte> buffer, int startPosition, int endPosition)
    {
        var sliceSeq = buffer.Slice(startPosition, endPosition - startPosition + 1);

        var frame = new Frame(sliceSeq);
        buffer = buffer.Slice(endPosition + 1);

        return frame;
    }

    /// <summary>
    /// A zero byte in the marker matches any window byte. The window must not be longer than the
    /// marker.
    /// </summary>
    private bool IsMarker(in ReadOnlySpan<byte> window, in ReadOnlySpan<byte> marker)
    {
        for (int i = 0; i < window.Length; i++)
        {
            if (window[i] != marker[i] && marker[i] != 0)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Drops the oldest byte and appends newValue, keeping the window length fixed as a sliding
    /// view of the stream.
    /// </summary>
    private void ShiftLeft(Span<byte> window, byte newValue)
    {
        for (int i = 0; i < window.Length - 1; i++)
        {
            window[i] = window[i + 1];
        }
        window[window.Length - 1] = newValue;
    }

    private bool IsCommand(in byte b, ReadOnlySpan<byte> commandBytes)
    {
        foreach (var command in commandBytes)
        {
            if (command == b)
            {
                return true;
            }
        }

        return false;
    }
}
