/*
 * Maps the OBR (observation request) segment of HL7 v2 messages to and from a
 * Commands.Models.ObservationRequest. Each of the 55 fields is an HL7 data-type object built with
 * its sequence number, a usage level and sometimes length settings. One constructor takes a model
 * and pushes each model property into its field object. The other builds the same field objects,
 * runs the inherited Parse over raw message bytes and then assembles a new model from the fields.
 * Both constructors set up the fields with identical arguments, so an edit to one list must be
 * made in the other too.
 */
using System;

// ReSharper disable InconsistentNaming

#pragma warning disable CS1591

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Result;

/// <summary>
/// Segment type for OBR; only the two constructors below fill its state, and every field property
/// is get-only, so the set of field objects is fixed once construction ends.
/// </summary>
internal sealed class HL7ObrSegment : HL7Segment
{
    /// <summary>
    /// Segment identifier reported to the shared HL7Segment logic.
    /// </summary>
    public override String FrameShortName => "OBR";

    /// <summary>
    /// Matches the highest sequence number passed to any field constructor below (ActionCode, 55);
    /// the numbers 1 to 55 are each used once and follow the property order.
    /// </summary>
    public override Int32 MaxSequence => 55;

    /// <summary>
    /// When the model constructor gets null this stays null; the byte constructor always assigns a
    /// new model.
    /// </summary>
    public Commands.Models.ObservationRequest Value { get; }

    #region Properties

    /// <summary>
    /// Field 1; it and the other fields given a len range pass their range as a named argument, and
    /// that range is the same in both constructors.
    /// </summary>
    public DataTypes.HL7SiType SetId { get; }

    /// <summary>
    /// Fields 2 and 3, the placer and filler order numbers, both use the Conditional usage level.
    /// </summary>
    public DataTypes.HL7EiType PlacerOrderNumber { get; }

    public DataTypes.HL7EiType FillerOrderNumber { get; }

    /// <summary>
    /// Field 4 is the only field marked Required; in the byte constructor its value also becomes
    /// the model's constructor argument.
    /// </summary>
    public DataTypes.HL7CweType UniversalServiceIdentifier { get; }

    /// <inheritdoc />
    [Obsolete("Withdrawn as of v2.7")]
    public DataTypes.HL7UnkType Priority { get; }

    /// <inheritdoc />
    [Obsolete("Withdrawn as of v2.7")]
    public DataTypes.HL7UnkType RequestedDateTime { get; }

    /// <summary>
    /// Field 7 is Conditional, while its end counterpart, field 8, is Optional.
    /// </summary>
    public DataTypes.HL7DtmType ObservationDateTime { get; }

    public DataTypes.HL7DtmType ObservationEndDateTime { get; }

    /// <summary>
    /// Fields 9 and 10 are the only ones with the BackwardsCompatibility usage level.
    /// </summary>
    public DataTypes.HL7CqType CollectionVolume { get; }

    public DataTypes.HL7XcnType CollectorIdentifier { get; }

    /// <summary>
    /// Field 11, an ID type with a small len range.
    /// </summary>
    public DataTypes.HL7IdType SpecimenActionCode { get; }

    public DataTypes.HL7CweType DangerCode { get; }

    /// <summary>
    /// Field 13 combines the false, true positional arguments with a component length of 300.
    /// </summary>
    public DataTypes.HL7CweType RelevantClinicalInformation { get; }

    /// <inheritdoc />
    [Obsolete("Withdrawn as of v2.7")]
    public DataTypes.HL7UnkType SpecimenReceivedDateTime { get; }

    /// <inheritdoc />
    [Obsolete("Withdrawn as of v2.7")]
    public DataTypes.HL7UnkType SpecimenSource { get; }

    /// <inheritdoc />
    [Obsolete("Withdrawn as of v2.9")]
    public DataTypes.HL7UnkType OrderingProvider { get; }

    /// <summary>
    /// Field 17 takes the same false, true positional arguments as several other fields but no
    /// length setting.
    /// </summary>
    public DataTypes.HL7XtnType OrderCallbackPhoneNumber { get; }

    /// <summary>
    /// Fields 18 to 21, the placer and filler fields, are string fields that each pass a component
    /// length of 199.
    /// </summary>
    public DataTypes.HL7StType PlacerField1 { get; }

    public DataTypes.HL7StType PlacerField2 { get; }

    public DataTypes.HL7StType FillerField1 { get; }

    public DataTypes.HL7StType FillerField2 { get; }

    /// <summary>
    /// Field 22, Conditional like fields 2, 3, 7, 25 and 48.
    /// </summary>
    public DataTypes.HL7DtmType ResultsRptStatusChngDateTime { get; }

    public DataTypes.HL7MocType ChargeToPractice { get; }

    public DataTypes.HL7IdType DiagnosticServSectId { get; }

    /// <summary>
    /// Field 25 is Conditional and passes a len range.
    /// </summary>
    public DataTypes.HL7IdType ResultStatus { get; }

    public DataTypes.HL7PrlType ParentResult { get; }

    /// <inheritdoc />
    [Obsolete("Withdrawn as of v2.7")]
    public DataTypes.HL7UnkType QuantityTiming { get; }

    /// <inheritdoc />
    [Obsolete("Withdrawn as of v2.9")]
    public DataTypes.HL7UnkType ResultCopiesTo { get; }

    /// <summary>
    /// Field 29, an EIP type, the same type used by ParentOrder in field 54.
    /// </summary>
    public DataTypes.HL7EipType ParentResultsObservationIdentifier { get; }

    public DataTypes.HL7IdType TransportationMode { get; }

    public DataTypes.HL7CweType ReasonForStudy { get; }

    /// <inheritdoc />
    [Obsolete("Withdrawn as of v2.9")]
    public DataTypes.HL7UnkType PrincipalResultInterpreter { get; }

    /// <inheritdoc />
    [Obsolete("Withdrawn as of v2.9")]
    public DataTypes.HL7UnkType AssistantResultInterpreter { get; }

    /// <inheritdoc />
    [Obsolete("Withdrawn as of v2.9")]
    public DataTypes.HL7UnkType Technician { get; }

    /// <inheritdoc />
    [Obsolete("Withdrawn as of v2.9")]
    public DataTypes.HL7UnkType Transcriptionist { get; }

    public DataTypes.HL7DtmType ScheduledDateTime { get; }

    /// <summary>
    /// Field 37, the only NM field; the model constructor fills it through an explicit conversion
    /// instead of passing the model value straight in.
    /// </summary>
    public DataTypes.HL7NmType NumberOfSampleContainers { get; }

    public DataTypes.HL7CweType TransportLogisticsOfCollectedSample { get; }

    public DataTypes.HL7CweType CollectorsComment { get; }

    public DataTypes.HL7CweType TransportArrangementResponsibility { get; }

    public DataTypes.HL7IdType TransportArranged { get; }

    public DataTypes.HL7IdType EscortRequired { get; }

    public DataTypes.HL7CweType PlannedPatientTransportComment { get; }

    /// <summary>
    /// Fields 44 and 45 are the only CNE fields; field 45 also takes the false, true positional
    /// arguments.
    /// </summary>
    public DataTypes.HL7CneType ProcedureCode { get; }

    public DataTypes.HL7CneType ProcedureCodeModifier { get; }

    public DataTypes.HL7CweType PlacerSupplementalServiceInformation { get; }

    public DataTypes.HL7CweType FillerSupplementalServiceInformation { get; }

    public DataTypes.HL7CweType MedicallyNecessaryDuplicateProcedureReason { get; }

    public DataTypes.HL7CweType ResultHandling { get; }

    /// <inheritdoc />
    [Obsolete("Withdrawn as of v2.9")]
    public DataTypes.HL7UnkType ParentUniversalServiceIdentifier { get; }


    /// <summary>
    /// Fields 51 and 52 are both EI types, like the order numbers in fields 2 and 3.
    /// </summary>
    public DataTypes.HL7EiType ObservationGroupId { get; }

    public DataTypes.HL7EiType ParentObservationGroupId { get; }

    public DataTypes.HL7CxType AlternatePlacerOrderNumber { get; }

    public DataTypes.HL7EipType ParentOrder { get; }

    /// <summary>
    /// Field 55, the last sequence number, which is why MaxSequence is 55.
    /// </summary>
    public DataTypes.HL7IdType ActionCode { get; }

    #endregion

    /// <summary>
    ///     Инициализация сегмента <inheritdoc cref="HL7ObrSegment" />.
    /// </summary>
    public HL7ObrSegment( Commands.Models.ObservationRequest value )
    {
        // Every field object is created before the null check below, so a segment built from null
        // still has all 55 field objects, just with no values set.
        SetId = new( 1, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 1, 5 ) );
        PlacerOrderNumber = new( 2, DataTypes.Components.HL7TypeOpt.Conditional );
        FillerOrderNumber = new( 3, DataTypes.Components.HL7TypeOpt.Conditional );
        UniversalServiceIdentifier = new( 4, DataTypes.Components.HL7TypeOpt.Required );
        Priority = new( 5, DataTypes.Components.HL7TypeOpt.Withdrawn );
        RequestedDateTime = new( 6, DataTypes.Components.HL7TypeOpt.Withdrawn );
        ObservationDateTime = new( 7, DataTypes.Components.HL7TypeOpt.Conditional );
        ObservationEndDateTime = new( 8, DataTypes.Components.HL7TypeOpt.Optional );
        CollectionVolume = new( 9, DataTypes.Components.HL7TypeOpt.BackwardsCompatibility );
        CollectorIdentifier = new( 10, DataTypes.Components.HL7TypeOpt.BackwardsCompatibility );
        // The maxLenComponent ranges are small code lengths, ends excluded, for example one
        // character for this action code and two or three for the diagnostic section in field 24.
        SpecimenActionCode = new( 11, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 1, 2 ) );
        DangerCode = new( 12, DataTypes.Components.HL7TypeOpt.Optional );
        // Same arguments as in the byte constructor: Optional, the false, true positional pair and
        // a component length of 300.
        RelevantClinicalInformation = new( 13, DataTypes.Components.HL7TypeOpt.Optional, false, true, cLen: new DataTypes.Components.HL7TypeCLen( 300 ) );
        SpecimenReceivedDateTime = new( 14, DataTypes.Components.HL7TypeOpt.Withdrawn );
        SpecimenSource = new( 15, DataTypes.Components.HL7TypeOpt.Withdrawn );
        OrderingProvider = new( 16, DataTypes.Components.HL7TypeOpt.Withdrawn );
        // Fields 17, 27, 31, 38, 39, 43, 45, 46, 47, 53 and 54 also pass false, true; keep that
        // set identical in both constructors.
        OrderCallbackPhoneNumber = new( 17, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        PlacerField1 = new( 18, DataTypes.Components.HL7TypeOpt.Optional, cLen: new DataTypes.Components.HL7TypeCLen( 199 ) );
        PlacerField2 = new( 19, DataTypes.Components.HL7TypeOpt.Optional, cLen: new DataTypes.Components.HL7TypeCLen( 199 ) );
        FillerField1 = new( 20, DataTypes.Components.HL7TypeOpt.Optional, cLen: new DataTypes.Components.HL7TypeCLen( 199 ) );
        FillerField2 = new( 21, DataTypes.Components.HL7TypeOpt.Optional, cLen: new DataTypes.Components.HL7TypeCLen( 199 ) );
        ResultsRptStatusChngDateTime = new( 22, DataTypes.Components.HL7TypeOpt.Conditional );
        ChargeToPractice = new( 23, DataTypes.Components.HL7TypeOpt.Optional );
        // Field 24 passes a len range of 2 to 4.
        DiagnosticServSectId = new( 24, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 2, 4 ) );
        ResultStatus = new( 25, DataTypes.Components.HL7TypeOpt.Conditional, len: new Range( 1, 2 ) );
        ParentResult = new( 26, DataTypes.Components.HL7TypeOpt.Optional );
        QuantityTiming = new( 27, DataTypes.Components.HL7TypeOpt.Withdrawn, false, true );
        ResultCopiesTo = new( 28, DataTypes.Components.HL7TypeOpt.Withdrawn );
        ParentResultsObservationIdentifier = new( 29, DataTypes.Components.HL7TypeOpt.Optional );
        // Field 30 passes a len range of 4 to 5.
        TransportationMode = new( 30, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 4, 5 ) );
        ReasonForStudy = new( 31, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        PrincipalResultInterpreter = new( 32, DataTypes.Components.HL7TypeOpt.Withdrawn );
        AssistantResultInterpreter = new( 33, DataTypes.Components.HL7TypeOpt.Withdrawn );
        Technician = new( 34, DataTypes.Components.HL7TypeOpt.Withdrawn );
        Transcriptionist = new( 35, DataTypes.Components.HL7TypeOpt.Withdrawn );
        ScheduledDateTime = new( 36, DataTypes.Components.HL7TypeOpt.Optional );
        // Component length of 16 for the numeric field, unlike the 199 used for the four string
        // fields.
        NumberOfSampleContainers = new( 37, DataTypes.Components.HL7TypeOpt.Optional, cLen: new DataTypes.Components.HL7TypeCLen( 16 ) );
        TransportLogisticsOfCollectedSample = new( 38, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        CollectorsComment = new( 39, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        TransportArrangementResponsibility = new( 40, DataTypes.Components.HL7TypeOpt.Optional );
        TransportArranged = new( 41, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 1, 2 ) );
        EscortRequired = new( 42, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 1, 2 ) );
        PlannedPatientTransportComment = new( 43, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        ProcedureCode = new( 44, DataTypes.Components.HL7TypeOpt.Optional );
        ProcedureCodeModifier = new( 45, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        PlacerSupplementalServiceInformation = new( 46, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        FillerSupplementalServiceInformation = new( 47, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        // Field 48 is the last Conditional field.
        MedicallyNecessaryDuplicateProcedureReason = new( 48, DataTypes.Components.HL7TypeOpt.Conditional );
        ResultHandling = new( 49, DataTypes.Components.HL7TypeOpt.Optional );
        ParentUniversalServiceIdentifier = new( 50, DataTypes.Components.HL7TypeOpt.Withdrawn );
        ObservationGroupId = new( 51, DataTypes.Components.HL7TypeOpt.Optional );
        ParentObservationGroupId = new( 52, DataTypes.Components.HL7TypeOpt.Optional );
        AlternatePlacerOrderNumber = new( 53, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        ParentOrder = new( 54, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        // Field 55 passes a len range of 2 to 3.
        ActionCode = new( 55, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 2, 3 ) );

        // A null model leaves Value null and skips every SetValue call, so no field receives data.
        if ( value == null ) return;

        // Value holds the caller's model itself, not a rebuilt one, so later changes to that
        // object show through this property.
        Value = value;
        // Each field object takes the model property of the same name; the withdrawn fields are
        // copied in the same way as the others.
        SetId.SetValue( value.SetId );
        PlacerOrderNumber.SetValue( value.PlacerOrderNumber );
        FillerOrderNumber.SetValue( value.FillerOrderNumber );
        UniversalServiceIdentifier.SetValue( value.UniversalServiceIdentifier );
        // Priority and the other fields marked obsolete still get the model's values here, so
        // whatever the model holds for them reaches the segment.
        Priority.SetValue( value.Priority );
        RequestedDateTime.SetValue( value.RequestedDateTime );
        ObservationDateTime.SetValue( value.ObservationDateTime );
        ObservationEndDateTime.SetValue( value.ObservationEndDateTime );
        CollectionVolume.SetValue( value.CollectionVolume );
        CollectorIdentifier.SetValue( value.CollectorIdentifier );
        SpecimenActionCode.SetValue( value.SpecimenActionCode );
        DangerCode.SetValue( value.DangerCode );
        RelevantClinicalInformation.SetValue( value.RelevantClinicalInformation );
        SpecimenReceivedDateTime.SetValue( value.SpecimenReceivedDateTime );
        SpecimenSource.SetValue( value.SpecimenSource );
        OrderingProvider.SetValue( value.OrderingProvider );
        OrderCallbackPhoneNumber.SetValue( value.OrderCallbackPhoneNumber );
        PlacerField1.SetValue( value.PlacerField1 );
        PlacerField2.SetValue( value.PlacerField2 );
        FillerField1.SetValue( value.FillerField1 );
        FillerField2.SetValue( value.FillerField2 );
        ResultsRptStatusChngDateTime.SetValue( value.ResultsRptStatusChngDateTime );
        ChargeToPractice.SetValue( value.ChargeToPractice );
        DiagnosticServSectId.SetValue( value.DiagnosticServSectId );
        ResultStatus.SetValue( value.ResultStatus );
        ParentResult.SetValue( value.ParentResult );
        QuantityTiming.SetValue( value.QuantityTiming );
        ResultCopiesTo.SetValue( value.ResultCopiesTo );
        ParentResultsObservationIdentifier.SetValue( value.ParentResultsObservationIdentifier );
        TransportationMode.SetValue( value.TransportationMode );
        ReasonForStudy.SetValue( value.ReasonForStudy );
        PrincipalResultInterpreter.SetValue( value.PrincipalResultInterpreter );
        AssistantResultInterpreter.SetValue( value.AssistantResultInterpreter );
        Technician.SetValue( value.Technician );
        Transcriptionist.SetValue( value.Transcriptionist );
        ScheduledDateTime.SetValue( value.ScheduledDateTime );
        // The model value is cast to a nullable decimal before the explicit conversion to
        // HL7Numeric, the only field in this list that is set through a conversion.
        NumberOfSampleContainers.SetValue( (DataTypes.Components.HL7Numeric)(Decimal?)value.NumberOfSampleContainers );
        TransportLogisticsOfCollectedSample.SetValue( value.TransportLogisticsOfCollectedSample );
        CollectorsComment.SetValue( value.CollectorsComment );
        TransportArrangementResponsibility.SetValue( value.TransportArrangementResponsibility );
        TransportArranged.SetValue( value.TransportArranged );
        EscortRequired.SetValue( value.EscortRequired );
        PlannedPatientTransportComment.SetValue( value.PlannedPatientTransportComment );
        ProcedureCode.SetValue( value.ProcedureCode );
        ProcedureCodeModifier.SetValue( value.ProcedureCodeModifier );
        PlacerSupplementalServiceInformation.SetValue( value.PlacerSupplementalServiceInformation );
        FillerSupplementalServiceInformation.SetValue( value.FillerSupplementalServiceInformation );
        MedicallyNecessaryDuplicateProcedureReason.SetValue( value.MedicallyNecessaryDuplicateProcedureReason );
        ResultHandling.SetValue( value.ResultHandling );
        ParentUniversalServiceIdentifier.SetValue( value.ParentUniversalServiceIdentifier );
        ObservationGroupId.SetValue( value.ObservationGroupId );
        ParentObservationGroupId.SetValue( value.ParentObservationGroupId );
        AlternatePlacerOrderNumber.SetValue( value.AlternatePlacerOrderNumber );
        ParentOrder.SetValue( value.ParentOrder );
        ActionCode.SetValue( value.ActionCode );
    }

    /// <summary>
    ///     Инициализация сегмента <inheritdoc cref="HL7ObrSegment" />.
    /// </summary>
    public HL7ObrSegment( in ReadOnlySpan<Byte> message )
    {
        // This block repeats the field setup of the model constructor argument for argument; the
        // usage levels, len ranges and component lengths must stay equal in both places.
        SetId = new( 1, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 1, 5 ) );
        PlacerOrderNumber = new( 2, DataTypes.Components.HL7TypeOpt.Conditional );
        FillerOrderNumber = new( 3, DataTypes.Components.HL7TypeOpt.Conditional );
        UniversalServiceIdentifier = new( 4, DataTypes.Components.HL7TypeOpt.Required );
        Priority = new( 5, DataTypes.Components.HL7TypeOpt.Withdrawn );
        RequestedDateTime = new( 6, DataTypes.Components.HL7TypeOpt.Withdrawn );
        ObservationDateTime = new( 7, DataTypes.Components.HL7TypeOpt.Conditional );
        ObservationEndDateTime = new( 8, DataTypes.Components.HL7TypeOpt.Optional );
        CollectionVolume = new( 9, DataTypes.Components.HL7TypeOpt.BackwardsCompatibility );
        CollectorIdentifier = new( 10, DataTypes.Components.HL7TypeOpt.BackwardsCompatibility );
        SpecimenActionCode = new( 11, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 1, 2 ) );
        DangerCode = new( 12, DataTypes.Components.HL7TypeOpt.Optional );
        RelevantClinicalInformation = new( 13, DataTypes.Components.HL7TypeOpt.Optional, false, true, cLen: new DataTypes.Components.HL7TypeCLen( 300 ) );
        SpecimenReceivedDateTime = new( 14, DataTypes.Components.HL7TypeOpt.Withdrawn );
        SpecimenSource = new( 15, DataTypes.Components.HL7TypeOpt.Withdrawn );
        OrderingProvider = new( 16, DataTypes.Components.HL7TypeOpt.Withdrawn );
        OrderCallbackPhoneNumber = new( 17, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        PlacerField1 = new( 18, DataTypes.Components.HL7TypeOpt.Optional, cLen: new DataTypes.Components.HL7TypeCLen( 199 ) );
        PlacerField2 = new( 19, DataTypes.Components.HL7TypeOpt.Optional, cLen: new DataTypes.Components.HL7TypeCLen( 199 ) );
        FillerField1 = new( 20, DataTypes.Components.HL7TypeOpt.Optional, cLen: new DataTypes.Components.HL7TypeCLen( 199 ) );
        FillerField2 = new( 21, DataTypes.Components.HL7TypeOpt.Optional, cLen: new DataTypes.Components.HL7TypeCLen( 199 ) );
        ResultsRptStatusChngDateTime = new( 22, DataTypes.Components.HL7TypeOpt.Conditional );
        ChargeToPractice = new( 23, DataTypes.Components.HL7TypeOpt.Optional );
        DiagnosticServSectId = new( 24, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 2, 4 ) );
        ResultStatus = new( 25, DataTypes.Components.HL7TypeOpt.Conditional, len: new Range( 1, 2 ) );
        ParentResult = new( 26, DataTypes.Components.HL7TypeOpt.Optional );
        QuantityTiming = new( 27, DataTypes.Components.HL7TypeOpt.Withdrawn, false, true );
        ResultCopiesTo = new( 28, DataTypes.Components.HL7TypeOpt.Withdrawn );
        ParentResultsObservationIdentifier = new( 29, DataTypes.Components.HL7TypeOpt.Optional );
        TransportationMode = new( 30, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 4, 5 ) );
        ReasonForStudy = new( 31, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        PrincipalResultInterpreter = new( 32, DataTypes.Components.HL7TypeOpt.Withdrawn );
        AssistantResultInterpreter = new( 33, DataTypes.Components.HL7TypeOpt.Withdrawn );
        Technician = new( 34, DataTypes.Components.HL7TypeOpt.Withdrawn );
        Transcriptionist = new( 35, DataTypes.Components.HL7TypeOpt.Withdrawn );
        ScheduledDateTime = new( 36, DataTypes.Components.HL7TypeOpt.Optional );
        NumberOfSampleContainers = new( 37, DataTypes.Components.HL7TypeOpt.Optional, cLen: new DataTypes.Components.HL7TypeCLen( 16 ) );
        TransportLogisticsOfCollectedSample = new( 38, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        CollectorsComment = new( 39, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        TransportArrangementResponsibility = new( 40, DataTypes.Components.HL7TypeOpt.Optional );
        TransportArranged = new( 41, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 1, 2 ) );
        EscortRequired = new( 42, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 1, 2 ) );
        PlannedPatientTransportComment = new( 43, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        ProcedureCode = new( 44, DataTypes.Components.HL7TypeOpt.Optional );
        ProcedureCodeModifier = new( 45, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        PlacerSupplementalServiceInformation = new( 46, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        FillerSupplementalServiceInformation = new( 47, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        MedicallyNecessaryDuplicateProcedureReason = new( 48, DataTypes.Components.HL7TypeOpt.Conditional );
        ResultHandling = new( 49, DataTypes.Components.HL7TypeOpt.Optional );
        ParentUniversalServiceIdentifier = new( 50, DataTypes.Components.HL7TypeOpt.Withdrawn );
        ObservationGroupId = new( 51, DataTypes.Components.HL7TypeOpt.Optional );
        ParentObservationGroupId = new( 52, DataTypes.Components.HL7TypeOpt.Optional );
        AlternatePlacerOrderNumber = new( 53, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        ParentOrder = new( 54, DataTypes.Components.HL7TypeOpt.Optional, false, true );
        ActionCode = new( 55, DataTypes.Components.HL7TypeOpt.Optional, len: new Range( 2, 3 ) );

        // Parse runs only after all 55 field objects exist, so whatever it reads from the message
        // has a field object to land in; Value is built from those fields afterwards.
        Parse( message );

        // The required field 4 goes into the model constructor, and an empty CodedWithExceptions
        // is passed when it holds no value, so a message without that field still yields a model.
        // The initializer then assigns every other field object to the model property of the same
        // name, which relies on conversions from the field types to the model's property types;
        // field 4 is not repeated there because the constructor already set it.
        Value = new( UniversalServiceIdentifier.Value ?? new Commands.Models.CodedWithExceptions() )
        {
            SetId = SetId,
            PlacerOrderNumber = PlacerOrderNumber,
            FillerOrderNumber = FillerOrderNumber,
            Priority = Priority,
            RequestedDateTime = RequestedDateTime,
            ObservationDateTime = ObservationDateTime,
            ObservationEndDateTime = ObservationEndDateTime,
            CollectionVolume = CollectionVolume,
            CollectorIdentifier = CollectorIdentifier,
            SpecimenActionCode = SpecimenActionCode,
            DangerCode = DangerCode,
            RelevantClinicalInformation = RelevantClinicalInformation,
            SpecimenReceivedDateTime = SpecimenReceivedDateTime,
            SpecimenSource = SpecimenSource,
            OrderingProvider = OrderingProvider,
            OrderCallbackPhoneNumber = OrderCallbackPhoneNumber,
            PlacerField1 = PlacerField1,
            PlacerField2 = PlacerField2,
            FillerField1 = FillerField1,
            FillerField2 = FillerField2,
            ResultsRptStatusChngDateTime = ResultsRptStatusChngDateTime,
            ChargeToPractice = ChargeToPractice,
            DiagnosticServSectId = DiagnosticServSectId,
            ResultStatus = ResultStatus,
            ParentResult = ParentResult,
            QuantityTiming = QuantityTiming,
            ResultCopiesTo = ResultCopiesTo,
            ParentResultsObservationIdentifier = ParentResultsObservationIdentifier,
            TransportationMode = TransportationMode,
            ReasonForStudy = ReasonForStudy,
            PrincipalResultInterpreter = PrincipalResultInterpreter,
            AssistantResultInterpreter = AssistantResultInterpreter,
            Technician = Technician,
            Transcriptionist = Transcriptionist,
            ScheduledDateTime = ScheduledDateTime,
            NumberOfSampleContainers = NumberOfSampleContainers,
            TransportLogisticsOfCollectedSample = TransportLogisticsOfCollectedSample,
            CollectorsComment = CollectorsComment,
            TransportArrangementResponsibility = TransportArrangementResponsibility,
            TransportArranged = TransportArranged,
            EscortRequired = EscortRequired,
            PlannedPatientTransportComment = PlannedPatientTransportComment,
            ProcedureCode = ProcedureCode,
            ProcedureCodeModifier = ProcedureCodeModifier,
            PlacerSupplementalServiceInformation = PlacerSupplementalServiceInformation,
            FillerSupplementalServiceInformation = FillerSupplementalServiceInformation,
            MedicallyNecessaryDuplicateProcedureReason = MedicallyNecessaryDuplicateProcedureReason,
            ResultHandling = ResultHandling,
            ParentUniversalServiceIdentifier = ParentUniversalServiceIdentifier,
            ObservationGroupId = ObservationGroupId,
            ParentObservationGroupId = ParentObservationGroupId,
            AlternatePlacerOrderNumber = AlternatePlacerOrderNumber,
            ParentOrder = ParentOrder,
            ActionCode = ActionCode
        };
    }
}
