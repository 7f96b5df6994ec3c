namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// Header sent with a document. Set ID, type, completion status and unique number are required and
/// read-only. The status codes are plain strings, and no listed code set is enforced. All other
/// fields are optional and init-only.
/// </summary>
public class TranscriptionDocumentHeader
{
    public string SetIdTXA { get; }

    public CodedWithExceptions DocumentType { get; }

    public string? DocumentContentPresentation { get; init; }

    public DTM? ActivityDateTime { get; init; }

    public ExtendedCompositeIdNumberAndNameForPersons? PrimaryActivityProviderCodeName { get; init; }
    
    public DTM? OriginationDateTime { get; init;}

    public DTM? TranscriptionDateTime { get; init;}

    public DTM? EditDateTime {  get; init; }

    public ExtendedCompositeIdNumberAndNameForPersons? OriginatorCodeName { get; init; }

    public ExtendedCompositeIdNumberAndNameForPersons? AssignedDocumentAuthenticator { get; init; }

    public ExtendedCompositeIdNumberAndNameForPersons? TranscriptionistCodeName { get; init; }

    public EntityIdentifier UniqueDocumentNumber { get; }

    public EntityIdentifier? ParentDocumentNumber { get; init; }

    public EntityIdentifier? PlacerOrderNumber { get; init; }

    public EntityIdentifier? FillerOrderNumber { get; init; }

    public string? UniqueDocumentFileName { get; init; }

    /// <summary>
    /// DO = documented
    /// DI = documentation incomplete
    /// DR = documentation required
    /// IN = Incomplete, transcriber quit before finishing without releasing
    /// LA = Legally authenticated
    /// PA = Pre-authenticated
    /// </summary>
    public string DocumentCompletionStatus { get; }

    /// <summary>
    /// PUB = public (visible as determined by facility rules)
    /// R = restricted
    /// S = sensitive, but available
    /// </summary>
    public string? DocumentConfidentialityStatus { get; init; }

    /// <summary>
    /// AV = Available
    /// UA = Unavailable
    /// OB = Obsolete
    /// PA = Partially available (some attachments not available)
    /// </summary>
    public string? DocumentAvailabilityStatus { get; init; }
    
    /// <summary>
    /// As the state of the content of the document deemed appropriate justification for sequestration from 
    /// patient care for a period of time, as in the removal of records during the investigation of a medical error.
    /// SE = sequestered
    /// </summary>
    public string? DocumentStorageStatus { get; init; }

    public string? DocumentChangeReason { get; init; }

    public PerformingPersonTimeStamp? AuthenticationPersonTimeStamp { get; init; }

    public ExtendedCompositeIdNumberAndNameForPersons? DistributedCopies { get; init; }

    public CodedWithExceptions? FolderAssignment { get; init; }

    public string? DocumentTitle { get; init; }

    public DTM? AgreedDueDateTime { get; init; }

    /// <summary>
    /// Can be used when sending Minimal Lower level protocol
    /// </summary>
    public HierarchicDesignator? CreatingFacility { get; init; } // v2.6+

    /// <summary>
    /// Can be used when sending Minimal Lower level protocol
    /// </summary>
    public CodedWithExceptions? CreatingSpeciality { get; init; } // v2.6+

    /// <summary>
    /// The argument order differs from the property order: completion status comes before the
    /// unique document number. Callers passing positional arguments must not swap them, because
    /// both are accepted without checks.
    /// </summary>
    public TranscriptionDocumentHeader(string setIdTXA, CodedWithExceptions documentType, string documentCompletionStatus, EntityIdentifier uniqueDocumentNumber)
    {
        SetIdTXA = setIdTXA;
        DocumentType = documentType;
        UniqueDocumentNumber = uniqueDocumentNumber;
        DocumentCompletionStatus = documentCompletionStatus;
    }
}
