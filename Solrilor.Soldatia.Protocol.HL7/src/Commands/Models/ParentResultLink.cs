/*
 * Links to a parent result. The parent observation identifier is set by the constructor and cannot
 * change; the sub-identifier and value descriptor are optional.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class ParentResultLink
{
    public CodedWithExceptions ParentObservationIdentifier { get; }
    public string ParentObservationSubIdentifier { get; init; }
    public string ParentObservationValueDescriptor { get; init; }

    public ParentResultLink(CodedWithExceptions parentObservationIdentifier)
        => ParentObservationIdentifier = parentObservationIdentifier;
}
