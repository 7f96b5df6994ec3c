/*
 * Pairs a required processing id, fixed by the constructor, with an optional init-only processing
 * mode.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class ProcessingType
{
    public string ProcessingId { get; }
    public string? ProcessingMode { get; init; }

    public ProcessingType(string processingId)
    {
        ProcessingId = processingId;
    }
}
