/*
 * Models the MSH header segment as 27 typed field objects. Each field carries its sequence
 * position, whether it is required, optional or conditional, whether it repeats, and any length
 * limit. One constructor fills the fields from a MessageHeader model by calling SetValue on each.
 * The other passes raw bytes to the inherited Parse and then builds a MessageHeader back from the
 * parsed fields. Both constructors declare the same 27 fields with the same settings, so a change
 * to one field's definition must be made in both.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.General;

/// <summary>
/// Each public HL7 field property holds one MSH field, numbered by the sequence argument given in
/// the constructors; Value holds the same data as one MessageHeader model.
/// </summary>
public sealed class HL7MshSegment : HL7Segment
{
	/// <summary>
	/// Segment name that identifies this segment type.
	/// </summary>
	public override string FrameShortName => "MSH";

	/// <summary>
	/// Equals the highest sequence number assigned below (27,
	/// SpecialAccessRestrictionInstructions); adding a field past 27 means raising this as well.
	/// </summary>
	public override int MaxSequence => 27;

#nullable disable
	/// <summary>
	/// Nullable checks are off here because Value stays null when the model constructor receives
	/// null and returns before assigning it.
	/// </summary>
	public MessageHeader Value { get; }
#nullable enable

	/// <summary>
	/// Encoding Characters
	/// </summary>
	public HL7StType EncodingCharacters { get; }

	/// <summary>
	/// Sending Application
	/// </summary>
	public HL7HdType SendingApplication { get; }

	/// <summary>
	/// Sending Facility
	/// </summary>
	public HL7HdType SendingFacility { get; }

	/// <summary>
	/// Receiving Application
	/// </summary>
	public HL7HdType ReceivingApplication { get; }

	/// <summary>
	/// Receiving Facility
	/// </summary>
	public HL7HdType ReceivingFacility { get; }

	/// <summary>
	/// Date/Time Of Message
	/// </summary>
	public HL7DtmType DateTimeOfMessage { get; }

	/// <summary>
	/// Security
	/// </summary>
	public HL7StType Security { get; }

	/// <summary>
	/// Message Type
	/// </summary>
	public HL7MsgType MessageType { get; }

	/// <summary>
	/// Message Control ID
	/// </summary>
	public HL7StType MessageControlId { get; }

	/// <summary>
	/// Processing ID
	/// </summary>
	public HL7PtType ProcessingId { get; }

	/// <summary>
	/// Version ID
	/// </summary>
	public HL7VidType VersionId { get; }

	/// <summary>
	/// Sequence Number
	/// </summary>
	public HL7NmType SequenceNumber { get; }

	/// <summary>
	/// Continuation Pointer
	/// </summary>
	public HL7StType ContinuationPointer { get; }

	/// <summary>
	/// Accept Acknowledgment Type
	/// </summary>
	public HL7IdType AcceptAcknowledgmentType { get; }

	/// <summary>
	/// Application Acknowledgment Type
	/// </summary>
	public HL7IdType ApplicationAcknowledgmentType { get; }

	/// <summary>
	/// Country Code
	/// </summary>
	public HL7IdType CountryCode { get; }

	/// <summary>
	/// Character Set
	/// </summary>
	public HL7IdType CharacterSet { get; }

	/// <summary>
	/// Principal Language Of Message
	/// </summary>
	public HL7CweType PrincipalLanguageOfMessage { get; }

	/// <summary>
	/// Alternate Character Set Handling Scheme
	/// </summary>
	public HL7IdType AlternateCharacterSetHandlingScheme { get; }

	/// <summary>
	/// Message Profile_Identifier
	/// </summary>
	public HL7EiType MessageProfileIdentifier { get; }

	/// <summary>
	/// Sending Responsible Organization
	/// </summary>
	public HL7XonType SendingResponsibleOrganization { get; }

	/// <summary>
	/// Receiving Responsible Organization
	/// </summary>
	public HL7XonType ReceivingResponsibleOrganization { get; }

	/// <summary>
	/// Sending Network Address
	/// </summary>
	public HL7HdType SendingNetworkAddress { get; }

	/// <summary>
	/// Receiving Network Address
	/// </summary>
	public HL7HdType ReceivingNetworkAddress { get; }

	/// <summary>
	/// Security Classification Tag
	/// </summary>
	public HL7CweType SecurityClassificationTag { get; }

	/// <summary>
	/// Security Handling Instructions
	/// </summary>
	public HL7CweType SecurityHandlingInstructions { get; }

	/// <summary>
	/// Special Access Restriction Instructions
	/// </summary>
	public HL7StType SpecialAccessRestrictionInstructions { get; }


	/// <summary>
	/// Builds the segment from a model. With a null model, every field is created but none gets a
	/// value, and Value is left null.
	/// </summary>
	public HL7MshSegment(MessageHeader? value)
	{
		// The settings from here down to sequence 27 repeat those in the byte constructor and must
		// stay identical, or a segment built from a model and one parsed from bytes would apply
		// different rules.
		EncodingCharacters = new HL7StType(
			sequence: 1, opt: HL7TypeOpt.Required,
			repeatable: false,
			len: 4..6);

		SendingApplication = new HL7HdType(
			sequence: 2, opt: HL7TypeOpt.Optional);

		SendingFacility = new HL7HdType(
			sequence: 3, opt: HL7TypeOpt.Optional);

		ReceivingApplication = new HL7HdType(
			sequence: 4, opt: HL7TypeOpt.Optional);

		ReceivingFacility = new HL7HdType(
			sequence: 5, opt: HL7TypeOpt.Optional,
			repeatable: false);

		DateTimeOfMessage = new HL7DtmType(
			sequence: 6, opt: HL7TypeOpt.Required);

		// Security and ContinuationPointer take their limit as an HL7TypeCLen value rather than a
		// len range, unlike the other string and ID fields.
		Security = new HL7StType(
			sequence: 7, opt: HL7TypeOpt.Optional,
			repeatable: false,
			cLen: new HL7TypeCLen(40));

		MessageType = new HL7MsgType(
			sequence: 8, opt: HL7TypeOpt.Required);

		MessageControlId = new HL7StType(
			sequence: 9, opt: HL7TypeOpt.Required,
			repeatable: false,
			len: 1..200);

		ProcessingId = new HL7PtType(
			sequence: 10, opt: HL7TypeOpt.Required);

		VersionId = new HL7VidType(
			sequence: 11, opt: HL7TypeOpt.Required);

		SequenceNumber = new HL7NmType(
			sequence: 12, opt: HL7TypeOpt.Optional);

		ContinuationPointer = new HL7StType(
			sequence: 13, opt: HL7TypeOpt.Optional,
			repeatable: false,
			cLen: new HL7TypeCLen(180));

		// Sequences 14, 15 and 25 are the only fields marked Conditional; the rest are Required or
		// Optional.
		AcceptAcknowledgmentType = new HL7IdType(
			sequence: 14, opt: HL7TypeOpt.Conditional,
			repeatable: false,
			len: 2..3);

		ApplicationAcknowledgmentType = new HL7IdType(
			sequence: 15, opt: HL7TypeOpt.Conditional,
			repeatable: false,
			len: 2..3);

		CountryCode = new HL7IdType(
			sequence: 16, opt: HL7TypeOpt.Optional,
			repeatable: false,
			len: 3..4);

		CharacterSet = new HL7IdType(
			sequence: 17, opt: HL7TypeOpt.Optional,
			repeatable: false,
			len: 5..16);

		PrincipalLanguageOfMessage = new HL7CweType(
			sequence: 18, opt: HL7TypeOpt.Optional);

		AlternateCharacterSetHandlingScheme = new HL7IdType(
			sequence: 19, opt: HL7TypeOpt.Optional,
			repeatable: false,
			len: 3..14);

		MessageProfileIdentifier = new HL7EiType(
			sequence: 20, opt: HL7TypeOpt.Optional,
			repeatable: false);

		SendingResponsibleOrganization = new HL7XonType(
			sequence: 21, opt: HL7TypeOpt.Optional);

		ReceivingResponsibleOrganization = new HL7XonType(
			sequence: 22, opt: HL7TypeOpt.Optional);

		SendingNetworkAddress = new HL7HdType(
			sequence: 23, opt: HL7TypeOpt.Optional);

		ReceivingNetworkAddress = new HL7HdType(
			sequence: 24, opt: HL7TypeOpt.Optional);

		SecurityClassificationTag = new HL7CweType(
			sequence: 25, opt: HL7TypeOpt.Conditional);

		SecurityHandlingInstructions = new HL7CweType(
			sequence: 26, opt: HL7TypeOpt.Optional,
			repeatable: false);

		SpecialAccessRestrictionInstructions = new HL7StType(
			sequence: 27, opt: HL7TypeOpt.Optional,
			repeatable: false);

		// An empty segment is allowed, with its field definitions in place and no values set.
		if (value is null)
			return;

		// Value keeps the model that was passed in, so later changes to that object show through
		// Value but not through the field objects, which already hold their copies.
		Value = value;
		EncodingCharacters.SetValue(value.EncodingCharacters);
		SendingApplication.SetValue(value.SendingApplication);
		SendingFacility.SetValue(value.SendingFacility);
		ReceivingApplication.SetValue(value.ReceivingApplication);
		ReceivingFacility.SetValue(value.ReceivingFacility);
		DateTimeOfMessage.SetValue(value.DateTimeOfMessage);
		Security.SetValue(value.Security);
		MessageType.SetValue(value.MessageType);
		MessageControlId.SetValue(value.MessageControlId);
		ProcessingId.SetValue(value.ProcessingId);
		VersionId.SetValue(value.VersionId);
		// The sequence number is cast to decimal? first and then explicitly converted to
		// HL7Numeric, the value type this numeric field takes.
		SequenceNumber.SetValue((HL7Numeric)(decimal?)value.SequenceNumber);
		ContinuationPointer.SetValue(value.ContinuationPointer);
		// Both acknowledgment types are enums here and are written as their member names through
		// ToString; the byte constructor turns that text back into the enum with Enum.TryParse.
		AcceptAcknowledgmentType.SetValue(value.AcceptAcknowledgmentType.ToString());
		ApplicationAcknowledgmentType.SetValue(value.ApplicationAcknowledgmentType.ToString());
		CountryCode.SetValue(value.CountryCode);
		CharacterSet.SetValue(value.CharacterSet);
		PrincipalLanguageOfMessage.SetValue(value.PrincipalLanguageOfMessage);
		AlternateCharacterSetHandlingScheme.SetValue(value.AlternateCharacterSetHandlingScheme);
		MessageProfileIdentifier.SetValue(value.MessageProfileIdentifier);
		SendingResponsibleOrganization.SetValue(value.SendingResponsibleOrganization);
		ReceivingResponsibleOrganization.SetValue(value.ReceivingResponsibleOrganization);
		SendingNetworkAddress.SetValue(value.SendingNetworkAddress);
		ReceivingNetworkAddress.SetValue(value.ReceivingNetworkAddress);
		SecurityClassificationTag.SetValue(value.SecurityClassificationTag);
		SecurityHandlingInstructions.SetValue(value.SecurityHandlingInstructions);
		SpecialAccessRestrictionInstructions.SetValue(value.SpecialAccessRestrictionInstructions);
	}

	/// <summary>
	/// Builds the segment from the raw bytes of an MSH segment and rebuilds a MessageHeader from
	/// what was parsed. A missing required field throws instead of producing a partial model.
	/// </summary>
	public HL7MshSegment(in ReadOnlySpan<byte> header)
	{
		// These definitions must match those in the model constructor field for field, since they
		// decide how the bytes are read.
		EncodingCharacters = new HL7StType(
			sequence: 1, opt: HL7TypeOpt.Required,
			repeatable: false,
			len: 4..6);

		SendingApplication = new HL7HdType(
			sequence: 2, opt: HL7TypeOpt.Optional);

		SendingFacility = new HL7HdType(
			sequence: 3, opt: HL7TypeOpt.Optional);

		ReceivingApplication = new HL7HdType(
			sequence: 4, opt: HL7TypeOpt.Optional);

		ReceivingFacility = new HL7HdType(
			sequence: 5, opt: HL7TypeOpt.Optional,
			repeatable: false);

		DateTimeOfMessage = new HL7DtmType(
			sequence: 6, opt: HL7TypeOpt.Required);

		Security = new HL7StType(
			sequence: 7, opt: HL7TypeOpt.Optional,
			repeatable: false,
			cLen: new HL7TypeCLen(40));

		MessageType = new HL7MsgType(
			sequence: 8, opt: HL7TypeOpt.Required);

		MessageControlId = new HL7StType(
			sequence: 9, opt: HL7TypeOpt.Required,
			repeatable: false,
			len: 1..200);

		ProcessingId = new HL7PtType(
			sequence: 10, opt: HL7TypeOpt.Required);

		VersionId = new HL7VidType(
			sequence: 11, opt: HL7TypeOpt.Required);

		SequenceNumber = new HL7NmType(
			sequence: 12, opt: HL7TypeOpt.Optional);

		ContinuationPointer = new HL7StType(
			sequence: 13, opt: HL7TypeOpt.Optional,
			repeatable: false,
			cLen: new HL7TypeCLen(180));

		AcceptAcknowledgmentType = new HL7IdType(
			sequence: 14, opt: HL7TypeOpt.Conditional,
			repeatable: false,
			len: 2..3);

		ApplicationAcknowledgmentType = new HL7IdType(
			sequence: 15, opt: HL7TypeOpt.Conditional,
			repeatable: false,
			len: 2..3);

		CountryCode = new HL7IdType(
			sequence: 16, opt: HL7TypeOpt.Optional,
			repeatable: false,
			len: 3..4);

		CharacterSet = new HL7IdType(
			sequence: 17, opt: HL7TypeOpt.Optional,
			repeatable: false,
			len: 5..16);

		PrincipalLanguageOfMessage = new HL7CweType(
			sequence: 18, opt: HL7TypeOpt.Optional);

		AlternateCharacterSetHandlingScheme = new HL7IdType(
			sequence: 19, opt: HL7TypeOpt.Optional,
			repeatable: false,
			len: 3..14);

		MessageProfileIdentifier = new HL7EiType(
			sequence: 20, opt: HL7TypeOpt.Optional,
			repeatable: false);

		SendingResponsibleOrganization = new HL7XonType(
			sequence: 21, opt: HL7TypeOpt.Optional);

		ReceivingResponsibleOrganization = new HL7XonType(
			sequence: 22, opt: HL7TypeOpt.Optional);

		SendingNetworkAddress = new HL7HdType(
			sequence: 23, opt: HL7TypeOpt.Optional);

		ReceivingNetworkAddress = new HL7HdType(
			sequence: 24, opt: HL7TypeOpt.Optional);

		SecurityClassificationTag = new HL7CweType(
			sequence: 25, opt: HL7TypeOpt.Conditional);

		SecurityHandlingInstructions = new HL7CweType(
			sequence: 26, opt: HL7TypeOpt.Optional,
			repeatable: false);

		SpecialAccessRestrictionInstructions = new HL7StType(
			sequence: 27, opt: HL7TypeOpt.Optional,
			repeatable: false);

		// Parse runs only after all 27 field objects exist, because everything read below comes
		// from those objects.
		Parse(header);
		// The field is handed to Enum.TryParse as text. Missing or unknown text makes TryParse
		// return false, and the model then gets default(AcceptApplicationAcknowledgmentCondition),
		// the member with value 0. Enum.TryParse also accepts numeric text and is case-sensitive
		// here.
		var isAcceptAcknowledgmentTypeParsed = Enum.TryParse<AcceptApplicationAcknowledgmentCondition>(AcceptAcknowledgmentType,
			out var acceptAcknowledgmentType);
		var isApplicationAcknowledgmentTypeParsed = Enum.TryParse<AcceptApplicationAcknowledgmentCondition>(ApplicationAcknowledgmentType,
			out var applicationAcknowledgmentType);

		// The six Required fields (sequences 1, 6, 8, 9, 10 and 11) are the constructor arguments.
		// If any of them has no value after parsing, ThrowHelper is called with that field's name,
		// so no MessageHeader is built.
		Value = new MessageHeader(
			EncodingCharacters.Value ?? ThrowHelper.ThrowArgumentNullException<string>(nameof(EncodingCharacters)),
			DateTimeOfMessage.Value ?? ThrowHelper.ThrowArgumentNullException<DTM>(nameof(DateTimeOfMessage)),
			MessageType.Value ?? ThrowHelper.ThrowArgumentNullException<Commands.Models.MessageType>(nameof(MessageType)),
			MessageControlId.Value ?? ThrowHelper.ThrowArgumentNullException<string>(nameof(MessageControlId)),
			ProcessingId.Value ?? ThrowHelper.ThrowArgumentNullException<ProcessingType>(nameof(ProcessingId)),
			VersionId.Value ?? ThrowHelper.ThrowArgumentNullException<VersionIdentifier>(nameof(VersionId)))
		{
			// The optional members are assigned the field objects themselves, so this relies on
			// each HL7 field type converting to the matching MessageHeader property type. Optional
			// fields with no value are passed on without any check.
			SendingApplication = SendingApplication,
			SendingFacility = SendingFacility,
			ReceivingApplication = ReceivingApplication,
			ReceivingFacility = ReceivingFacility,
			Security = Security,
			SequenceNumber = SequenceNumber,
			ContinuationPointer = ContinuationPointer,
			AcceptAcknowledgmentType = isAcceptAcknowledgmentTypeParsed
				? acceptAcknowledgmentType
				: default(AcceptApplicationAcknowledgmentCondition),
			ApplicationAcknowledgmentType = isApplicationAcknowledgmentTypeParsed
				? applicationAcknowledgmentType
				: default(AcceptApplicationAcknowledgmentCondition),
			CountryCode = CountryCode,
			CharacterSet = CharacterSet,
			PrincipalLanguageOfMessage = PrincipalLanguageOfMessage,
			AlternateCharacterSetHandlingScheme = AlternateCharacterSetHandlingScheme,
			MessageProfileIdentifier = MessageProfileIdentifier,
			SendingResponsibleOrganization = SendingResponsibleOrganization,
			ReceivingResponsibleOrganization = ReceivingResponsibleOrganization,
			SendingNetworkAddress = SendingNetworkAddress,
			ReceivingNetworkAddress = ReceivingNetworkAddress,
			SecurityClassificationTag = SecurityClassificationTag,
			SecurityHandlingInstructions = SecurityHandlingInstructions,
			SpecialAccessRestrictionInstructions = SpecialAccessRestrictionInstructions,
		};
	}
}
