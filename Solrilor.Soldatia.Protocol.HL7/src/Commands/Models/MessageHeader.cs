/*
 * Describes an MSH message header. Six parts are set by the constructor and the rest by object
 * initializer; none can change afterwards. AbstractEmpty is one static instance built from empty
 * strings, a new DTM and a MessageType made of the default values of its three enums. Because
 * nothing on it can be altered, every in-process event can reuse that single instance.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// MSH: the six required fields are fixed at construction.
/// </summary>
public class MessageHeader
{
    /// <summary>
    /// Header of the in-process events that never go on the wire.
    /// </summary>
    public static MessageHeader AbstractEmpty { get; } = new(string.Empty, new DTM(), new MessageType(default, default, default),
        string.Empty, new ProcessingType(string.Empty), new VersionIdentifier(string.Empty));

    /// <summary>
    /// The encoding characters are stored verbatim; this class does not split them into separate
    /// delimiters.
    /// </summary>
    public string EncodingCharacters { get; }
    public HierarchicDesignator SendingApplication { get; init; }
    public HierarchicDesignator SendingFacility { get; init; }
    public HierarchicDesignator ReceivingApplication { get; init; }
    public HierarchicDesignator ReceivingFacility { get; init; }
    public DTM DateTimeOfMessage { get; }
    public string Security { get; init; }
    public MessageType MessageType { get; }
    public string MessageControlId { get; }
    public ProcessingType ProcessingId { get; }
    public VersionIdentifier VersionId { get; }
    /// <summary>
    /// int? keeps an absent sequence number apart from a sequence number of 0.
    /// </summary>
    public int? SequenceNumber { get; init; }
    public string ContinuationPointer { get; init; }
    /// <summary>
    /// Both acknowledgment types are nullable, so an absent condition is not read as the enum's
    /// default member.
    /// </summary>
    public Constants.AcceptApplicationAcknowledgmentCondition? AcceptAcknowledgmentType { get; init; }
    public Constants.AcceptApplicationAcknowledgmentCondition? ApplicationAcknowledgmentType { get; init; }
    public string CountryCode { get; init; }
    public string CharacterSet { get; init; }
    public CodedWithExceptions PrincipalLanguageOfMessage { get; init; }
    public string AlternateCharacterSetHandlingScheme { get; init; }
    public EntityIdentifier MessageProfileIdentifier { get; init; }
    public ExtendedCompositeNameAndIdentificationNumberForOrganizations SendingResponsibleOrganization { get; init; }
    public ExtendedCompositeNameAndIdentificationNumberForOrganizations ReceivingResponsibleOrganization { get; init; }
    public HierarchicDesignator SendingNetworkAddress { get; init; }
    public HierarchicDesignator ReceivingNetworkAddress { get; init; }
    public CodedWithExceptions SecurityClassificationTag { get; init; }
    public CodedWithExceptions SecurityHandlingInstructions { get; init; }
    public string SpecialAccessRestrictionInstructions { get; init; }

    /// <summary>
    /// All six values are assigned in one tuple deconstruction without checks. That is what lets
    /// AbstractEmpty pass empty strings and default codes.
    /// </summary>
    public MessageHeader(string encodingCharacters, DTM dateTimeOfMessage, MessageType messageType, string messageControlId,
        ProcessingType processingId, VersionIdentifier versionId)
        => (EncodingCharacters, DateTimeOfMessage, MessageType, MessageControlId, ProcessingId, VersionId)
            = (encodingCharacters, dateTimeOfMessage, messageType, messageControlId, processingId, versionId);
}
