using System.Buffers;

namespace Solrilor.Soldatia.Core.ProtocolManagement.Frame;

/// <summary>
/// Lets a protocol decide where its frames are in the received data.
/// </summary>
/// <param name="data">Received data not yet consumed.</param>
/// <param name="range">The frame's range inside <paramref name="data"/>.</param>
public delegate CustomFrameValidationResult CustomFrameValidation(ReadOnlySequence<byte> data, out Range range);

public enum CustomFrameValidationResult
{
    /// <summary>
    /// No complete frame yet: wait for more data.
    /// </summary>
    NeedMore,

    /// <summary>
    /// The range holds one frame.
    /// </summary>
    FullFrame,

    /// <summary>
    /// Same as <see cref="FullFrame"/>.
    /// </summary>
    Frame = FullFrame,

    /// <summary>
    /// The data is no frame: it is dropped.
    /// </summary>
    Invalid
}
