/*
 * Converts the HL7 ERR segment between an Error model and twelve positional field objects. The
 * model constructor pushes each property into its field with SetValue. The byte constructor calls
 * Parse and then rebuilds an Error: it gives the Error constructor the error code and severity and
 * sets the rest through an object initializer. Position 1 is a withdrawn field that both
 * directions still write and read.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;
namespace Solrilor.Soldatia.Protocol.HL7.Segments.General;
internal sealed class HL7ErrSegment : HL7Segment
{// ERR does not share a name with its data type
    public override string FrameShortName => "ERR";
    public override int MaxSequence => 12;
    public Error? Value { get; }
    /// <summary>
    /// Marked withdrawn and obsolete, yet it is still declared at position 1 and both constructors
    /// still copy it.
    /// </summary>
    [System.Obsolete("Withdrawn as of v2.7")] public HL7UnkType ErrorCodeAndLocation { get; } = new(1, HL7TypeOpt.Withdrawn);
    public HL7ErlType ErrorLocation { get; } = new(2, HL7TypeOpt.Optional, repeatable: true);
    /// <summary>
    /// HL7ErrorCode and Severity are the only two Required fields, and the parsing constructor
    /// passes both to the Error constructor.
    /// </summary>
    public HL7CweType HL7ErrorCode { get; } = new(3, HL7TypeOpt.Required);
    /// <summary>
    /// Severity is required and accepts one character (1..2 excludes its end).
    /// </summary>
    public HL7IdType Severity { get; } = new(4, HL7TypeOpt.Required, len: 1..2);
    public HL7CweType ApplicationErrorCode { get; } = new(5, HL7TypeOpt.Optional);
    /// <summary>
    /// These three text fields pass their options positionally, ending with an HL7TypeCLen whose
    /// first argument is 80 here, 2048 for DiagnosticInformation and 250 for UserMessage.
    /// </summary>
    public HL7StType ApplicationErrorParameter { get; } = new(6, HL7TypeOpt.Optional, false, true, null, new HL7TypeCLen(80, false));
    public HL7TxType DiagnosticInformation { get; } = new(7, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(2048, false));
    public HL7TxType UserMessage { get; } = new(8, HL7TypeOpt.Optional, false, false, null, new HL7TypeCLen(250, false));
    public HL7CweType InformPersonIndicator { get; } = new(9, HL7TypeOpt.Optional, repeatable: true);
    public HL7CweType OverrideType { get; } = new(10, HL7TypeOpt.Optional);
    public HL7CweType OverrideReasonCode { get; } = new(11, HL7TypeOpt.Optional, repeatable: true);
    public HL7XtnType HelpDeskContactPoint { get; } = new(12, HL7TypeOpt.Optional, repeatable: true);
    public HL7ErrSegment(Error? value)
    {
        // A null model skips all SetValue calls and leaves Value null.
        if (value is null)
        {
            return;
        }
        Value = value;
        ErrorCodeAndLocation.SetValue(value.ErrorCodeAndLocation);
        ErrorLocation.SetValue(value.ErrorLocation);
        HL7ErrorCode.SetValue(value.HL7ErrorCode);
        Severity.SetValue(value.Severity);
        ApplicationErrorCode.SetValue(value.ApplicationErrorCode);
        ApplicationErrorParameter.SetValue(value.ApplicationErrorParameter);
        DiagnosticInformation.SetValue(value.DiagnosticInformation);
        UserMessage.SetValue(value.UserMessage);
        InformPersonIndicator.SetValue(value.InformPersonIndicator);
        OverrideType.SetValue(value.OverrideType);
        OverrideReasonCode.SetValue(value.OverrideReasonCode);
        HelpDeskContactPoint.SetValue(value.HelpDeskContactPoint);
    }

    public HL7ErrSegment(in ReadOnlySpan<byte> err)
    {
        // Parse runs first so that the casts below read parsed fields rather than empty ones.
        Parse(err);
        // A missing HL7ErrorCode falls back to a new empty code, and the second argument is the
        // parsed severity, or an empty string when it is missing.
        Value = new(HL7ErrorCode.Value ?? new(), (string)Severity ?? string.Empty)
        {
            ErrorCodeAndLocation = (string)ErrorCodeAndLocation,
            ErrorLocation = (MessageLocation)ErrorLocation,
            ApplicationErrorCode = (CodedWithExceptions)ApplicationErrorCode,
            ApplicationErrorParameter = (string)ApplicationErrorParameter,
            DiagnosticInformation = ((string)DiagnosticInformation),
            UserMessage = ((string)UserMessage),
            InformPersonIndicator = (CodedWithExceptions)InformPersonIndicator,
            OverrideType = (CodedWithExceptions)OverrideType,
            OverrideReasonCode = (CodedWithExceptions)OverrideReasonCode,
            HelpDeskContactPoint = (ExtendedTelecommunicationNumber)HelpDeskContactPoint
        };
    }
}
