using System.Text;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Dft;

/// <summary>
/// One OBX result with the NTE notes that follow it.
/// </summary>
internal class DftCommonOrderObservation
{
    public HL7ObxSegment Result { get; }

    public List<HL7NteSegment>? NotesAndCommentsForResult { get; init; }

    public DftCommonOrderObservation(HL7ObxSegment result)
    {
        Result = result;
    }

    /// <summary>
    /// Any segment other than OBX or NTE is ignored. With several OBX segments, the last one is
    /// kept.
    /// </summary>
    public DftCommonOrderObservation(List<byte[]> segments)
    {
        foreach (var segment in segments)
        {
            var baseSegment = HL7Segment.Create(segment);
            switch (baseSegment)
            {
                case HL7ObxSegment obxSegment:
                    Result = obxSegment;
                    break;
                case HL7NteSegment nteSegment:
                    (NotesAndCommentsForResult ??= new List<HL7NteSegment>()).Add(nteSegment);
                    break;
            }
        }

        // Throws when the list holds no OBX segment.
        if (Result == null)
            ThrowHelper.ThrowArgumentException("Result cannot be null");
    }

    /// <summary>
    /// The result comes first and its notes follow in the order they were read.
    /// </summary>
    public string GetStringFrames()
    {
        StringBuilder sb = new();
        sb.Append(Result.GetStringFrame());
        NotesAndCommentsForResult?.ForEach(n => sb.Append(n.GetStringFrame()));

        return sb.ToString();
    }
}
