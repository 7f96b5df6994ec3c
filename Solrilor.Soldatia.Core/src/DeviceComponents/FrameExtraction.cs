/*
 * Splits received bytes held in a ReadOnlySequence into protocol frames, one frame per call to
 * ExtractNextFrame, and consumes each returned frame from the buffer. The protocol supplies either
 * a custom validation callback or start and end markers plus single-byte commands. Markers are
 * matched with sliding windows the size of each marker, shifted one byte at a time as the sequence
 * is walked across its segments.
 */
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using System.Buffers;

namespace Solrilor.Soldatia.Core.DeviceComponents;

public class FrameExtraction
{
    private readonly IProtocol _protocol;

    public FrameExtraction(IProtocol protocol)
    {
        _protocol = protocol;
    }

    /// <summary>
    /// Cuts the next frame out of buffer: by the protocol's custom validation when it has one, otherwise
    /// a command byte outside a frame, or the bytes from the start marker to the end marker, both included.
    /// Returns false when more data is needed; buffer then starts at the first byte still to be kept.
    /// </summary>
    public bool ExtractNextFrame(ref ReadOnlySequence<byte> buffer, out Frame frame)
    {
        frame = default;
        if (buffer.IsEmpty)
        {
            return false;
        }

        var customFrameValidation = _protocol.CustomFrameValidation;
        if (customFrameValidation != null)
        {
            // For FullFrame, range is resolved against the buffer length, and the bytes before its
            // offset are dropped together with the frame. Invalid discards the whole buffer, and
            // any other result leaves the buffer untouched until more data arrives.
            switch (customFrameValidation(buffer, out var range))
            {
                case CustomFrameValidationResult.FullFrame:
                    var (offset, length) = range.GetOffsetAndLength((int)buffer.Length);
                    frame = SliceBuffer(ref buffer, offset, offset + length - 1);
                    return true;
                case CustomFrameValidationResult.Invalid:
                    buffer = buffer.Slice(buffer.End);
                    return false;
                default:
                    return false;
            }
        }

        var startMarker = _protocol.FrameStartMarker;
        var endMarker = _protocol.FrameEndMarker;
        Span<byte> startWindow = stackalloc byte[startMarker.Length];
        Span<byte> endWindow = stackalloc byte[endMarker.Length];
        var startPosition = -1;
        var position = 0;
        var windowCount = 0;

        foreach (var segment in buffer)
        {
            foreach (var b in segment.Span)
            {
                if (startPosition < 0)
                {
                    // Commands are recognised only before a start marker has been found. A command
                    // byte becomes a one-byte frame, and all bytes before it are dropped.
                    if (IsCommand(b, _protocol.CommandBytes))
                    {
                        frame = SliceBuffer(ref buffer, position, position);
                        return true;
                    }

                    ShiftLeft(startWindow, b);
                    // Example with start marker {0x02} and end marker {0x03}: for bytes 41 02 55
                    // 03, the 02 sets startPosition to 1. The 03 at position 3 then yields the
                    // frame 02 55 03, leaving the buffer after it and dropping the 41.
                    if (++windowCount >= startMarker.Length && IsMarker(startWindow, startMarker))
                    {
                        startPosition = position - startMarker.Length + 1;
                        // Resetting the count means the end window needs endMarker.Length bytes
                        // after the start marker, so the two markers never overlap.
                        windowCount = 0;
                    }
                }
                else
                {
                    ShiftLeft(endWindow, b);
                    if (++windowCount >= endMarker.Length && IsMarker(endWindow, endMarker))
                    {
                        frame = SliceBuffer(ref buffer, startPosition, position);
                        return true;
                    }
                }

                position++;
            }
        }

        // Bytes before the frame start are dropped; without a start, only what may still begin a marker is kept.
        buffer = buffer.Slice(startPosition >= 0 ? startPosition : Math.Max(0, position - startMarker.Length + 1));
        return false;
    }

    private Frame SliceBuffer(ref ReadOnlySequence<byte> buffer, int startPosition, int endPosition)
    {
        var frame = new Frame(buffer.Slice(startPosition, endPosition - startPosition + 1));
        buffer = buffer.Slice(endPosition + 1);

        return frame;
    }

    /// <summary>
    /// A zero byte in the marker matches any byte in the window.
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
