/*
 * Groups a DEV segment with the OBX results that follow it and writes them back out as one block
 * of frames: DEV first, then each OBX in arrival order.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using System.Text;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;

using Segments.General;

using Segments.Result;

internal class OulDevice
{
    public HL7DevSegment? Device { get; }

    public List<HL7ObxSegment>? ObservationResultsForDevice { get; init; }

    public OulDevice(HL7DevSegment device)
    {
        Device = device;
    }

    public OulDevice(List<byte[]> segments)
    {
        foreach (byte[] segment in segments)
        {
            // A later DEV replaces an earlier one, OBX segments accumulate, and any other type is
            // ignored.
            switch (HL7Segment.Create(segment))
            {
                case HL7DevSegment device:
                    Device = device;
                    break;
                case HL7ObxSegment obx:
                    (ObservationResultsForDevice ??= new ()).Add(obx);
                    break;
            }
        }

        // This check lets GetStringFrames dereference Device after the list constructor.
        if (Device == null)
            ThrowHelper.ThrowArgumentException("Device cannot be null");
    }

    public string GetStringFrames()
    {
        var sb = new StringBuilder();
        sb.Append(Device.GetStringFrame());
        ObservationResultsForDevice?.ForEach(r => sb.Append(r.GetStringFrame()));

        return sb.ToString();
    }
}
