/*
 * Maps one TXA segment between a TranscriptionDocumentHeader model and twenty-eight typed field
 * objects. The model constructor copies each model property into its field with SetValue. The
 * byte-span constructor lets the inherited Parse fill the fields and then builds a new header from
 * them. The four fields marked Required are exactly the ones the header takes as constructor
 * arguments, so parsing supplies fallbacks for those four. The remaining twenty-four are set
 * through an object initializer.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.General;
internal sealed class HL7TxaSegment : HL7Segment
{
    /// <summary>
    /// Null only when the model constructor was given null; the parse constructor always assigns
    /// it.
    /// </summary>
    public TranscriptionDocumentHeader Value { get; }
    public override string FrameShortName => "TXA";
    /// <summary>
    /// Equals the highest position number used below, which is 28 for CreatingSpeciality.
    /// </summary>
    public override int MaxSequence => 28;

    /// <summary>
    /// Each field object's first argument is its position, from 1 to 28 in declaration order, and
    /// its second says whether the field is Required, Optional or Conditional. The field types
    /// receive any extra flags and ranges unchanged.
    /// </summary>
    public HL7SiType SetIdTXA { get; } = new HL7SiType(1, HL7TypeOpt.Required, false, false, 1..5);
    public HL7CweType DocumentType { get; } = new HL7CweType(2, HL7TypeOpt.Required);
    public HL7IdType DocumentContentPresentation { get; } = new HL7IdType(3, HL7TypeOpt.Conditional);
    public HL7DtmType ActivityDateTime { get; } = new HL7DtmType(4, HL7TypeOpt.Optional);
    /// <summary>
    /// This is the first field to pass true as its last boolean. EditDateTime, the other XCN
    /// fields, PlacerOrderNumber and fields 22 to 25 pass true there as well.
    /// </summary>
    public HL7XcnType PrimaryActivityProviderCodeName { get; } = new HL7XcnType(5, HL7TypeOpt.Conditional, false, true);
    public HL7DtmType OriginationDateTime { get; } = new HL7DtmType(6, HL7TypeOpt.Optional);
    public HL7DtmType TranscriptionDateTime { get; } = new HL7DtmType(7, HL7TypeOpt.Conditional);
    public HL7DtmType EditDateTime { get; } = new HL7DtmType(8, HL7TypeOpt.Optional, false, true);
    public HL7XcnType OriginatorCodeName { get; } = new HL7XcnType(9, HL7TypeOpt.Optional, false, true);
    public HL7XcnType AssignedDocumentAuthenticator { get; } = new HL7XcnType(10, HL7TypeOpt.Optional, false, true);
    public HL7XcnType TranscriptionistCodeName { get; } = new HL7XcnType(11, HL7TypeOpt.Conditional, false, true);
    public HL7EiType UniqueDocumentNumber { get; } = new HL7EiType(12, HL7TypeOpt.Required);
    public HL7EiType ParentDocumentNumber { get; } = new HL7EiType(13, HL7TypeOpt.Conditional);
    public HL7EiType PlacerOrderNumber { get; } = new HL7EiType(14, HL7TypeOpt.Optional, false, true);
    public HL7EiType FillerOrderNumber { get; } = new HL7EiType(15, HL7TypeOpt.Optional);
    public HL7StType UniqueDocumentFileName { get; } = new HL7StType(16, HL7TypeOpt.Optional);
    /// <summary>
    /// DocumentCompletionStatus is one of the four Required fields and must be filled for the parse
    /// constructor to get a real value rather than its fallback.
    /// </summary>
    public HL7IdType DocumentCompletionStatus { get; } = new HL7IdType(17, HL7TypeOpt.Required, false, false, 2..3);
    public HL7IdType DocumentConfidentialityStatus { get; } = new HL7IdType(18, HL7TypeOpt.Optional, false, false, 1..2);
    public HL7IdType DocumentAvailabilityStatus { get; } = new HL7IdType(19, HL7TypeOpt.Optional, false, false, 2..3);
    public HL7IdType DocumentStorageStatus { get; } = new HL7IdType(20, HL7TypeOpt.Optional, false, false, 2..3);
    public HL7StType DocumentChangeReason { get; } = new HL7StType(21, HL7TypeOpt.Optional);
    public HL7PpnType AuthenticationPersonTimeStamp { get; } = new HL7PpnType(22, HL7TypeOpt.Conditional, false, true);
    public HL7XcnType DistributedCopies { get; } = new HL7XcnType(23, HL7TypeOpt.Optional, false, true);
    public HL7CweType FolderAssignment { get; } = new HL7CweType(24, HL7TypeOpt.Optional, false, true);
    public HL7StType DocumentTitle { get; } = new HL7StType(25, HL7TypeOpt.Optional, false, true);
    public HL7DtmType AgreedDueDateTime { get; } = new HL7DtmType(26, HL7TypeOpt.Optional);
    public HL7HdType CreatingFacility { get; } = new HL7HdType(27, HL7TypeOpt.Optional);
    public HL7CweType CreatingSpeciality { get; } = new HL7CweType(28, HL7TypeOpt.Optional);
    /// <summary>
    /// Builds the segment from an already populated model instead of from bytes. Value keeps a
    /// reference to that same model object.
    /// </summary>
    public HL7TxaSegment(TranscriptionDocumentHeader value)
    {
        // A null model returns early with no exception, leaving Value null and every field object
        // as initialised above.
        if (value == null) return;
        this.Value = value;
        // Each call hands the model property to the field at the same position, following the
        // declaration order from 1 to 28.
        this.SetIdTXA.SetValue(value.SetIdTXA);
        this.DocumentType.SetValue(value.DocumentType);
        this.DocumentContentPresentation.SetValue(value.DocumentContentPresentation);
        this.ActivityDateTime.SetValue(value.ActivityDateTime);
        this.PrimaryActivityProviderCodeName.SetValue(value.PrimaryActivityProviderCodeName);
        this.OriginationDateTime.SetValue(value.OriginationDateTime);
        this.TranscriptionDateTime.SetValue(value.TranscriptionDateTime);
        this.EditDateTime.SetValue(value.EditDateTime);
        this.OriginatorCodeName.SetValue(value.OriginatorCodeName);
        this.AssignedDocumentAuthenticator.SetValue(value.AssignedDocumentAuthenticator);
        this.TranscriptionistCodeName.SetValue(value.TranscriptionistCodeName);
        this.UniqueDocumentNumber.SetValue(value.UniqueDocumentNumber);
        this.ParentDocumentNumber.SetValue(value.ParentDocumentNumber);
        this.PlacerOrderNumber.SetValue(value.PlacerOrderNumber);
        this.FillerOrderNumber.SetValue(value.FillerOrderNumber);
        this.UniqueDocumentFileName.SetValue(value.UniqueDocumentFileName);
        this.DocumentCompletionStatus.SetValue(value.DocumentCompletionStatus);
        this.DocumentConfidentialityStatus.SetValue(value.DocumentConfidentialityStatus);
        this.DocumentAvailabilityStatus.SetValue(value.DocumentAvailabilityStatus);
        this.DocumentStorageStatus.SetValue(value.DocumentStorageStatus);
        this.DocumentChangeReason.SetValue(value.DocumentChangeReason);
        this.AuthenticationPersonTimeStamp.SetValue(value.AuthenticationPersonTimeStamp);
        this.DistributedCopies.SetValue(value.DistributedCopies);
        this.FolderAssignment.SetValue(value.FolderAssignment);
        this.DocumentTitle.SetValue(value.DocumentTitle);
        this.AgreedDueDateTime.SetValue(value.AgreedDueDateTime);
        this.CreatingFacility.SetValue(value.CreatingFacility);
        this.CreatingSpeciality.SetValue(value.CreatingSpeciality);

	}
    /// <summary>
    /// Reads the segment from raw bytes. The span is taken as in, so it is passed by read-only
    /// reference.
    /// </summary>
    public HL7TxaSegment(in ReadOnlySpan<byte> message)
    {
        // Fills the field objects from the span. It has to come first because the header below is
        // built by reading those fields.
        Parse(message);
        // The four Required fields go to the header's constructor, each falling back to
        // string.Empty or a new default instance when its parsed Value is null, so no null reaches
        // those parameters. The other twenty-four are assigned as field objects in the
        // initializer, and the blank lines inside it only separate groups.
        Value = new TranscriptionDocumentHeader(
            this.SetIdTXA.Value ?? string.Empty,
            this.DocumentType.Value ?? new(),
            this.DocumentCompletionStatus.Value ?? string.Empty,
            this.UniqueDocumentNumber.Value ?? new())
        {
            DocumentContentPresentation = this.DocumentContentPresentation,
            ActivityDateTime = this.ActivityDateTime,
            PrimaryActivityProviderCodeName = this.PrimaryActivityProviderCodeName,
            OriginationDateTime = this.OriginationDateTime,
            TranscriptionDateTime = this.TranscriptionDateTime,
            EditDateTime = this.EditDateTime,
            OriginatorCodeName = this.OriginatorCodeName,
            AssignedDocumentAuthenticator = this.AssignedDocumentAuthenticator,
            TranscriptionistCodeName = this.TranscriptionistCodeName,

            ParentDocumentNumber = this.ParentDocumentNumber,
            PlacerOrderNumber = this.PlacerOrderNumber,
            FillerOrderNumber = this.FillerOrderNumber,
            UniqueDocumentFileName = this.UniqueDocumentFileName,

            DocumentConfidentialityStatus = this.DocumentConfidentialityStatus,
            DocumentAvailabilityStatus = this.DocumentAvailabilityStatus,
            DocumentStorageStatus = this.DocumentStorageStatus,
            DocumentChangeReason = this.DocumentChangeReason,
            AuthenticationPersonTimeStamp = this.AuthenticationPersonTimeStamp,
            DistributedCopies = this.DistributedCopies,
            FolderAssignment = this.FolderAssignment,
            DocumentTitle = this.DocumentTitle,
            AgreedDueDateTime = this.AgreedDueDateTime,
            CreatingFacility = this.CreatingFacility,
            CreatingSpeciality = this.CreatingSpeciality,
        };
    }
}
