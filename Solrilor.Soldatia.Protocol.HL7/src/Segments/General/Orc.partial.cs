/*
 * Maps an ORC segment between a CommonOrder model and 38 typed field objects, one for each
 * sequence number from 1 to MaxSequence. Building from a model copies each member into its field
 * with SetValue and keeps that model as Value. Building from bytes runs the inherited Parse and
 * then creates a CommonOrder whose members are taken from the filled field objects. Fields marked
 * Obsolete are still copied in both directions, and both constructors list the fields in sequence
 * order.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System.Diagnostics.CodeAnalysis;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.General;

internal sealed class HL7OrcSegment : HL7Segment
{
    public override string FrameShortName => "ORC";
    /// <summary>
    /// Matches the highest sequence number given to any field below, 38 for FillerOrderGroupNumber.
    /// </summary>
    public override int MaxSequence => 38;

    /// <summary>
    /// Null only when the model constructor was given null; the byte constructor always assigns a
    /// new CommonOrder.
    /// </summary>
    public CommonOrder? Value { get; }

    /// <summary>
    /// Each field's first argument is its ORC sequence number and the second its HL7TypeOpt.
    /// OrderControl is the only field here marked Required.
    /// </summary>
    public HL7IdType OrderControl { get; } = new(1, HL7TypeOpt.Required);
    /// <summary>
    /// PlacerOrderNumber and FillerOrderNumber are the two Conditional fields. The ? on some
    /// declarations does not make them null here, since each getter-only property is initialized
    /// once when the segment is constructed.
    /// </summary>
    public HL7EiType? PlacerOrderNumber { get; } = new(2, HL7TypeOpt.Conditional);
    public HL7EiType FillerOrderNumber { get; } = new(3, HL7TypeOpt.Conditional);
    public HL7EiType? PlacerOrderGroupNumber { get; } = new(4, HL7TypeOpt.Optional);
    /// <summary>
    /// The extra arguments pass two flags and a range to HL7IdType, which decides what they mean;
    /// OrderStatus, ResponseFlag and ActionCode are the only fields that take them.
    /// </summary>
    public HL7IdType OrderStatus { get; }
        = new(5, HL7TypeOpt.Optional, false, false, 1..3);
    public HL7IdType ResponseFlag { get; }
        = new(6, HL7TypeOpt.Optional, false, false, 1..2);
    [Obsolete("The ORC-7 field was retained for backward compatibility only as of v2.5 and the detail was withdrawn and removed from the standard as of v2.7")]
    public HL7UnkType? QuantityTiming { get; }
        = new(7, HL7TypeOpt.Withdrawn);
    public HL7EipType? ParentOrder { get; } = new(8, HL7TypeOpt.Optional);
    public HL7DtmType? DateTimeOfOrderEvent { get; } = new(9, HL7TypeOpt.Optional);
    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public HL7UnkType? EnteredBy { get; } = new(10, HL7TypeOpt.Optional);
    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public HL7UnkType? VerifiedBy { get; } = new(11, HL7TypeOpt.Optional);
    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public HL7UnkType? OrderingProvider { get; } = new(12, HL7TypeOpt.Optional);
    public HL7PlType EnterersLocation { get; } = new(13, HL7TypeOpt.Optional);
    public HL7XtnType CallBackPhoneNumber { get; } = new(14, HL7TypeOpt.Optional);
    public HL7DtmType? OrderEffectiveDateTime { get; } = new(15, HL7TypeOpt.Optional);
    public HL7CweType OrderControlCodeReason { get; } = new(16, HL7TypeOpt.Optional);
    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public HL7UnkType EnteringOrganization { get; } = new(17, HL7TypeOpt.Withdrawn);
    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public HL7UnkType EnteringDevice { get; } = new(18, HL7TypeOpt.Withdrawn);
    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public HL7UnkType ActionBy { get; } = new(19, HL7TypeOpt.Withdrawn);
    public HL7CweType AdvancedBeneficiaryNoticeCode { get; } = new(20, HL7TypeOpt.Optional);
    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public HL7UnkType OrderingFacilityName { get; } = new(21, HL7TypeOpt.Withdrawn);
    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public HL7UnkType OrderingFacilityAddress { get; } = new(22, HL7TypeOpt.Withdrawn);
    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public HL7UnkType OrderingFacilityPhoneNumber { get; } = new(23, HL7TypeOpt.Withdrawn);
    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public HL7UnkType OrderingProviderAddress { get; } = new(24, HL7TypeOpt.Withdrawn);
    public HL7CweType OrderStatusModifier { get; } = new(25, HL7TypeOpt.Optional);
    public HL7CweType AdvancedBeneficiaryNoticeOverrideReason { get; } = new(26, HL7TypeOpt.Optional);
    public HL7DtmType FillersExpectedAvailabilityDateTime { get; } = new(27, HL7TypeOpt.Optional);
    public HL7CweType ConfidentialityCode { get; } = new(28, HL7TypeOpt.Optional);
    public HL7CweType OrderType { get; } = new(29, HL7TypeOpt.Optional);
    /// <summary>
    /// EntererAuthorizationMode is the only HL7CneType field; the other coded fields here use
    /// HL7CweType.
    /// </summary>
    public HL7CneType EntererAuthorizationMode { get; } = new(30, HL7TypeOpt.Optional);
    [Obsolete("This field was retained for backward compatibility only as of v 2.7 and the detail was withdrawn and removed from the standard as of v 2.9")]
    public HL7UnkType ParentUniversalServiceIdentifier { get; } = new(31, HL7TypeOpt.Withdrawn);
    /// <summary>
    /// AdvancedBeneficiaryNoticeDate is the only HL7DtType field, while the date-time fields use
    /// HL7DtmType.
    /// </summary>
    public HL7DtType AdvancedBeneficiaryNoticeDate { get; } = new(32, HL7TypeOpt.Optional);
    /// <summary>
    /// AlternatePlacerOrderNumber uses HL7CxType, unlike the HL7EiType order numbers at sequences 2
    /// to 4 and 38.
    /// </summary>
    public HL7CxType AlternatePlacerOrderNumber { get; } = new(33, HL7TypeOpt.Optional);
    public HL7CweType OrderWorkflowProfile { get; } = new(34, HL7TypeOpt.Optional);
    public HL7IdType ActionCode { get; }
        = new(35, HL7TypeOpt.Optional, false, false, 2..3);
    public HL7DrType OrderStatusDateRange { get; } = new(36, HL7TypeOpt.Optional);
    public HL7DtmType OrderCreationDateTime { get; } = new(37, HL7TypeOpt.Optional);
    public HL7EiType FillerOrderGroupNumber { get; } = new(38, HL7TypeOpt.Optional);

    /// <summary>
    /// Copies the model's members into the fields in sequence order. No member is checked here
    /// against its field's HL7TypeOpt, so a missing Required or Conditional value is not rejected
    /// by this constructor.
    /// </summary>
    public HL7OrcSegment(CommonOrder value) : base() 
    {
        // A null model returns before Value is set, so Value stays null and all 38 fields keep
        // their initial state.
        if (value is null) return;
        Value = value;

        // Here OrderControl is copied like any other member, while the byte constructor passes it
        // to the CommonOrder constructor.
        OrderControl.SetValue(value.OrderControl);
        PlacerOrderNumber.SetValue(value.PlacerOrderNumber);
        FillerOrderNumber.SetValue(value.FillerOrderNumber);
        PlacerOrderGroupNumber.SetValue(value.PlacerOrderGroupNumber);
        OrderStatus.SetValue(value.OrderStatus);
        ResponseFlag.SetValue(value.ResponseFlag);
        // The Obsolete members are copied as well, so whatever the model holds for them reaches
        // the fields.
        QuantityTiming.SetValue(value.QuantityTiming);
        ParentOrder.SetValue(value.ParentOrder);
        DateTimeOfOrderEvent.SetValue(value.DateTimeOfOrderEvent);
        EnteredBy.SetValue(value.EnteredBy);
        VerifiedBy.SetValue(value.VerifiedBy);
        OrderingProvider.SetValue(value.OrderingProvider);
        EnterersLocation.SetValue(value.EnterersLocation);
        CallBackPhoneNumber.SetValue(value.CallBackPhoneNumber);
        OrderEffectiveDateTime.SetValue(value.OrderEffectiveDateTime);
        OrderControlCodeReason.SetValue(value.OrderControlCodeReason);
        EnteringOrganization.SetValue(value.EnteringOrganization);
        EnteringDevice.SetValue(value.EnteringDevice);
        ActionBy.SetValue(value.ActionBy);
        AdvancedBeneficiaryNoticeCode.SetValue(value.AdvancedBeneficiaryNoticeCode);
        OrderingFacilityName.SetValue(value.OrderingFacilityName);
        OrderingFacilityAddress.SetValue(value.OrderingFacilityAddress);
        OrderingFacilityPhoneNumber.SetValue(value.OrderingFacilityPhoneNumber);
        OrderingProviderAddress.SetValue(value.OrderingProviderAddress);
        OrderStatusModifier.SetValue(value.OrderStatusModifier);
        AdvancedBeneficiaryNoticeOverrideReason.SetValue(value.AdvancedBeneficiaryNoticeOverrideReason);
        FillersExpectedAvailabilityDateTime.SetValue(value.FillersExpectedAvailabilityDateTime);
        ConfidentialityCode.SetValue(value.ConfidentialityCode);
        OrderType.SetValue(value.OrderType);
        EntererAuthorizationMode.SetValue(value.EntererAuthorizationMode);
        ParentUniversalServiceIdentifier.SetValue(value.ParentUniversalServiceIdentifier);
        AdvancedBeneficiaryNoticeDate.SetValue(value.AdvancedBeneficiaryNoticeDate);
        AlternatePlacerOrderNumber.SetValue(value.AlternatePlacerOrderNumber);
        OrderWorkflowProfile.SetValue(value.OrderWorkflowProfile);
        ActionCode.SetValue(value.ActionCode);
        OrderStatusDateRange.SetValue(value.OrderStatusDateRange);
        OrderCreationDateTime.SetValue(value.OrderCreationDateTime);
        // FillerOrderGroupNumber is the last copy, sequence 38, matching MaxSequence.
        FillerOrderGroupNumber.SetValue(value.FillerOrderGroupNumber);
    }

    public HL7OrcSegment(in ReadOnlySpan<byte> message) : base() 
    {
        // Parse has to run first, because the initializer below reads the field objects only after
        // it returns.
        Parse(message);

        // When OrderControl.Value is null, an empty string is passed, so CommonOrder always gets a
        // non-null order control.
        Value = new CommonOrder(OrderControl.Value ?? string.Empty)
        {
            PlacerOrderNumber = PlacerOrderNumber,
            FillerOrderNumber = FillerOrderNumber,
            PlacerOrderGroupNumber = PlacerOrderGroupNumber,
            OrderStatus = OrderStatus,
            ResponseFlag = ResponseFlag,
            QuantityTiming = QuantityTiming,
            ParentOrder = ParentOrder,
            DateTimeOfOrderEvent = DateTimeOfOrderEvent,
            EnteredBy = EnteredBy,
            VerifiedBy = VerifiedBy,
            OrderingProvider = OrderingProvider,
            EnterersLocation = EnterersLocation,
            CallBackPhoneNumber = CallBackPhoneNumber,
            OrderEffectiveDateTime = OrderEffectiveDateTime,
            OrderControlCodeReason = OrderControlCodeReason,
            EnteringOrganization = EnteringOrganization,
            EnteringDevice = EnteringDevice,
            ActionBy = ActionBy,
            AdvancedBeneficiaryNoticeCode = AdvancedBeneficiaryNoticeCode,
            OrderingFacilityName = OrderingFacilityName,
            OrderingFacilityAddress = OrderingFacilityAddress,
            OrderingFacilityPhoneNumber = OrderingFacilityPhoneNumber,
            OrderingProviderAddress = OrderingProviderAddress,
            OrderStatusModifier = OrderStatusModifier,
            AdvancedBeneficiaryNoticeOverrideReason = AdvancedBeneficiaryNoticeOverrideReason,
            FillersExpectedAvailabilityDateTime = FillersExpectedAvailabilityDateTime,
            ConfidentialityCode = ConfidentialityCode,
            OrderType = OrderType,
            EntererAuthorizationMode = EntererAuthorizationMode,
            ParentUniversalServiceIdentifier = ParentUniversalServiceIdentifier,
            AdvancedBeneficiaryNoticeDate = AdvancedBeneficiaryNoticeDate,
            AlternatePlacerOrderNumber = AlternatePlacerOrderNumber,
            OrderWorkflowProfile = OrderWorkflowProfile,
            ActionCode = ActionCode,
            OrderStatusDateRange = OrderStatusDateRange,
            OrderCreationDateTime = OrderCreationDateTime,
            FillerOrderGroupNumber = FillerOrderGroupNumber,
        };
    }
}
