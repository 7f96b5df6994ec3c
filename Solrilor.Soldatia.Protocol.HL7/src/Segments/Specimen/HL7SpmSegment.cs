/*
 * Maps one specimen record between a model object and an SPM segment of an HL7 message, in either
 * direction. The class declares thirty-five field objects, one per segment position, each built
 * with its sequence number, an option of Optional, Required or Conditional, two flags and, for
 * some, a range or an HL7TypeCLen argument. The model constructor copies the model's values into
 * those fields through SetValue. The byte constructor lets the inherited Parse work on the message
 * first and then assembles a new model from the fields. Value carries the model either way, except
 * that a null model leaves it null.
 */
using System;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Specimen;

/// <summary>
/// The field layout is written out twice, once in each constructor, with identical arguments. A
/// change to any field's sequence number, option, flags or range has to be made in both places, or
/// segments built from a model and segments read from bytes will disagree.
/// </summary>
internal sealed class HL7SpmSegment : HL7Segment
{
    /// <summary>
    /// Segment code reported to the base class through this override; it names the SPM segment
    /// type.
    /// </summary>
    public override string FrameShortName => "SPM";

    /// <summary>
    /// Highest field sequence number in the segment. It matches the constructors, whose fields are
    /// numbered 1 through 35 with no gaps.
    /// </summary>
    public override int MaxSequence => 35;

    /// <summary>
    /// The specimen model behind this segment. After the model constructor it is the caller's own
    /// object, or null if null was passed. After the byte constructor it is a new model built from
    /// the parsed fields.
    /// </summary>
    public Solrilor.Soldatia.Protocol.HL7.Commands.Models.Specimen Value
    {
        get;
    }

    public HL7SiType SetId
    {
        get;
    }

    public HL7EipType SpecimenIdentifier
    {
        get;
    }

    public HL7EipType SpecimenParentIds
    {
        get;
    }

    /// <summary>
    /// The only field declared Required. The byte constructor passes it to the model's constructor
    /// instead of the object initializer, with a fallback when it is missing.
    /// </summary>
    public HL7CweType SpecimenType
    {
        get;
    }

    public HL7CweType SpecimenTypeModifier
    {
        get;
    }

    public HL7CweType SpecimenAdditives
    {
        get;
    }

    public HL7CweType SpecimenCollectionMethod
    {
        get;
    }

    public HL7CweType SpecimenSourceSite
    {
        get;
    }

    public HL7CweType SpecimenSourceSiteModifier
    {
        get;
    }

    public HL7CweType SpecimenCollectionSite
    {
        get;
    }

    public HL7CweType SpecimenRole
    {
        get;
    }

    public HL7CqType SpecimenCollectionAmount
    {
        get;
    }

    /// <summary>
    /// The only field declared Conditional. It and NumberOfSpecimenContainers are the two numeric
    /// fields that take an HL7TypeCLen argument, 6 here and 4 there.
    /// </summary>
    public HL7NmType GroupedSpecimenCount
    {
        get;
    }

    public HL7StType SpecimenDescription
    {
        get;
    }

    public HL7CweType SpecimenHandlingCode
    {
        get;
    }

    public HL7CweType SpecimenRiskCode
    {
        get;
    }

    /// <summary>
    /// Collection time is the one time field typed HL7DrType; the received, expiration and culture
    /// times all use HL7DtmType.
    /// </summary>
    public HL7DrType SpecimenCollectionDateTime
    {
        get;
    }

    public HL7DtmType SpecimenReceivedDateTime
    {
        get;
    }

    public HL7DtmType SpecimenExpirationDateTime
    {
        get;
    }

    /// <summary>
    /// Along with ActionCode, one of two HL7IdType fields; each is given its own range argument,
    /// 1..2 here and 2..3 there.
    /// </summary>
    public HL7IdType SpecimenAvailability
    {
        get;
    }

    public HL7CweType SpecimenRejectReason
    {
        get;
    }

    public HL7CweType SpecimenQuality
    {
        get;
    }

    public HL7CweType SpecimenAppropriateness
    {
        get;
    }

    public HL7CweType SpecimenCondition
    {
        get;
    }

    public HL7CqType SpecimenCurrentQuantity
    {
        get;
    }

    public HL7NmType NumberOfSpecimenContainers
    {
        get;
    }

    public HL7CweType ContainerType
    {
        get;
    }

    public HL7CweType ContainerCondition
    {
        get;
    }

    public HL7CweType SpecimenChildRole
    {
        get;
    }

    public HL7CxType AccessionId
    {
        get;
    }

    public HL7CxType OtherSpecimenId
    {
        get;
    }

    public HL7EiType ShipmentId
    {
        get;
    }

    public HL7DtmType CultureStartDateTime
    {
        get;
    }

    public HL7DtmType CultureFinalDateTime
    {
        get;
    }

    public HL7IdType ActionCode
    {
        get;
    }

    /// <summary>
    /// Builds the segment from a model. All thirty-five field objects are created before the null
    /// check, so none of the field properties is null after construction, even when the model is.
    /// </summary>
    public HL7SpmSegment(Solrilor.Soldatia.Protocol.HL7.Commands.Models.Specimen value)
    {
        // The first argument of every field is its sequence number, running 1 through 35 in
        // declaration order. The last argument here, 1..5, is this field's range.
        SetId = new HL7SiType(
            1, HL7TypeOpt.Optional, false, false,
            1..5);
        SpecimenIdentifier = new HL7EipType(
            2, HL7TypeOpt.Optional, false, false);
        SpecimenParentIds = new HL7EipType(
            3, HL7TypeOpt.Optional, false, true);
        SpecimenType = new HL7CweType(
            4, HL7TypeOpt.Required, false, false);
        SpecimenTypeModifier = new HL7CweType(
            5, HL7TypeOpt.Optional, false, true);
        SpecimenAdditives = new HL7CweType(
            6, HL7TypeOpt.Optional, false, true);
        SpecimenCollectionMethod = new HL7CweType(
            7, HL7TypeOpt.Optional, false, false);
        SpecimenSourceSite = new HL7CweType(
            8, HL7TypeOpt.Optional, false, false);
        SpecimenSourceSiteModifier = new HL7CweType(
            9, HL7TypeOpt.Optional, false, true);
        SpecimenCollectionSite = new HL7CweType(
            10, HL7TypeOpt.Optional, false, false);
        SpecimenRole = new HL7CweType(
            11, HL7TypeOpt.Optional, false, true);
        SpecimenCollectionAmount = new HL7CqType(
            12, HL7TypeOpt.Optional, false, false);
        // Besides the sequence number, option and two flags, this field passes null and then an
        // HL7TypeCLen of 6 with false.
        GroupedSpecimenCount = new HL7NmType(
            13, HL7TypeOpt.Conditional, false, false, null,
            new HL7TypeCLen(6, false));
        SpecimenDescription = new HL7StType(
            14, HL7TypeOpt.Optional, false, true);
        SpecimenHandlingCode = new HL7CweType(
            15, HL7TypeOpt.Optional, false, true);
        SpecimenRiskCode = new HL7CweType(
            16, HL7TypeOpt.Optional, false, true);
        SpecimenCollectionDateTime = new HL7DrType(
            17, HL7TypeOpt.Optional, false, false);
        SpecimenReceivedDateTime = new HL7DtmType(
            18, HL7TypeOpt.Optional, false, false);
        SpecimenExpirationDateTime = new HL7DtmType(
            19, HL7TypeOpt.Optional, false, false);
        SpecimenAvailability = new HL7IdType(
            20, HL7TypeOpt.Optional, false, false,
            1..2);
        SpecimenRejectReason = new HL7CweType(
            21, HL7TypeOpt.Optional, false, true);
        SpecimenQuality = new HL7CweType(
            22, HL7TypeOpt.Optional, false, false);
        SpecimenAppropriateness = new HL7CweType(
            23, HL7TypeOpt.Optional, false, false);
        SpecimenCondition = new HL7CweType(
            24, HL7TypeOpt.Optional, false, true);
        SpecimenCurrentQuantity = new HL7CqType(
            25, HL7TypeOpt.Optional, false, false);
        NumberOfSpecimenContainers = new HL7NmType(
            26, HL7TypeOpt.Optional, false, false, null,
            new HL7TypeCLen(4, false));
        ContainerType = new HL7CweType(
            27, HL7TypeOpt.Optional, false, false);
        ContainerCondition = new HL7CweType(
            28, HL7TypeOpt.Optional, false, false);
        SpecimenChildRole = new HL7CweType(
            29, HL7TypeOpt.Optional, false, false);
        AccessionId = new HL7CxType(
            30, HL7TypeOpt.Optional, false, true);
        OtherSpecimenId = new HL7CxType(
            31, HL7TypeOpt.Optional, false, true);
        ShipmentId = new HL7EiType(
            32, HL7TypeOpt.Optional, false, false);
        CultureStartDateTime = new HL7DtmType(
            33, HL7TypeOpt.Optional, false, false);
        CultureFinalDateTime = new HL7DtmType(
            34, HL7TypeOpt.Optional, false, false);
        // Last field, sequence 35, which is why MaxSequence is 35.
        ActionCode = new HL7IdType(
            35, HL7TypeOpt.Optional, false, false,
            2..3);

        // A null model returns here before any SetValue call. Value stays null and every field
        // stays as its constructor left it.
        if (value is null)
        {
            return;
        }

        // Specimen is a reference type, since the parameter is compared with null. Value therefore
        // holds the caller's object itself.
        Value = value;
        // Each field is filled from the model property of the same name, in sequence order 1 to
        // 35, including SpecimenType.
        SetId.SetValue(value.SetId);
        SpecimenIdentifier.SetValue(value.SpecimenIdentifier);
        SpecimenParentIds.SetValue(value.SpecimenParentIds);
        SpecimenType.SetValue(value.SpecimenType);
        SpecimenTypeModifier.SetValue(value.SpecimenTypeModifier);
        SpecimenAdditives.SetValue(value.SpecimenAdditives);
        SpecimenCollectionMethod.SetValue(value.SpecimenCollectionMethod);
        SpecimenSourceSite.SetValue(value.SpecimenSourceSite);
        SpecimenSourceSiteModifier.SetValue(value.SpecimenSourceSiteModifier);
        SpecimenCollectionSite.SetValue(value.SpecimenCollectionSite);
        SpecimenRole.SetValue(value.SpecimenRole);
        SpecimenCollectionAmount.SetValue(value.SpecimenCollectionAmount);
        GroupedSpecimenCount.SetValue(value.GroupedSpecimenCount);
        SpecimenDescription.SetValue(value.SpecimenDescription);
        SpecimenHandlingCode.SetValue(value.SpecimenHandlingCode);
        SpecimenRiskCode.SetValue(value.SpecimenRiskCode);
        SpecimenCollectionDateTime.SetValue(value.SpecimenCollectionDateTime);
        SpecimenReceivedDateTime.SetValue(value.SpecimenReceivedDateTime);
        SpecimenExpirationDateTime.SetValue(value.SpecimenExpirationDateTime);
        SpecimenAvailability.SetValue(value.SpecimenAvailability);
        SpecimenRejectReason.SetValue(value.SpecimenRejectReason);
        SpecimenQuality.SetValue(value.SpecimenQuality);
        SpecimenAppropriateness.SetValue(value.SpecimenAppropriateness);
        SpecimenCondition.SetValue(value.SpecimenCondition);
        SpecimenCurrentQuantity.SetValue(value.SpecimenCurrentQuantity);
        NumberOfSpecimenContainers.SetValue(value.NumberOfSpecimenContainers);
        ContainerType.SetValue(value.ContainerType);
        ContainerCondition.SetValue(value.ContainerCondition);
        SpecimenChildRole.SetValue(value.SpecimenChildRole);
        AccessionId.SetValue(value.AccessionId);
        OtherSpecimenId.SetValue(value.OtherSpecimenId);
        ShipmentId.SetValue(value.ShipmentId);
        CultureStartDateTime.SetValue(value.CultureStartDateTime);
        CultureFinalDateTime.SetValue(value.CultureFinalDateTime);
        ActionCode.SetValue(value.ActionCode);
    }

    /// <summary>
    /// Builds the segment from raw message bytes, with the span passed by in reference. The field
    /// objects are set up exactly as in the model constructor before the message is read.
    /// </summary>
    public HL7SpmSegment(in ReadOnlySpan<byte> message)
    {
        SetId = new HL7SiType(
            1, HL7TypeOpt.Optional, false, false,
            1..5);
        SpecimenIdentifier = new HL7EipType(
            2, HL7TypeOpt.Optional, false, false);
        SpecimenParentIds = new HL7EipType(
            3, HL7TypeOpt.Optional, false, true);
        SpecimenType = new HL7CweType(
            4, HL7TypeOpt.Required, false, false);
        SpecimenTypeModifier = new HL7CweType(
            5, HL7TypeOpt.Optional, false, true);
        SpecimenAdditives = new HL7CweType(
            6, HL7TypeOpt.Optional, false, true);
        SpecimenCollectionMethod = new HL7CweType(
            7, HL7TypeOpt.Optional, false, false);
        SpecimenSourceSite = new HL7CweType(
            8, HL7TypeOpt.Optional, false, false);
        SpecimenSourceSiteModifier = new HL7CweType(
            9, HL7TypeOpt.Optional, false, true);
        SpecimenCollectionSite = new HL7CweType(
            10, HL7TypeOpt.Optional, false, false);
        SpecimenRole = new HL7CweType(
            11, HL7TypeOpt.Optional, false, true);
        SpecimenCollectionAmount = new HL7CqType(
            12, HL7TypeOpt.Optional, false, false);
        GroupedSpecimenCount = new HL7NmType(
            13, HL7TypeOpt.Conditional, false, false, null,
            new HL7TypeCLen(6, false));
        SpecimenDescription = new HL7StType(
            14, HL7TypeOpt.Optional, false, true);
        SpecimenHandlingCode = new HL7CweType(
            15, HL7TypeOpt.Optional, false, true);
        SpecimenRiskCode = new HL7CweType(
            16, HL7TypeOpt.Optional, false, true);
        SpecimenCollectionDateTime = new HL7DrType(
            17, HL7TypeOpt.Optional, false, false);
        SpecimenReceivedDateTime = new HL7DtmType(
            18, HL7TypeOpt.Optional, false, false);
        SpecimenExpirationDateTime = new HL7DtmType(
            19, HL7TypeOpt.Optional, false, false);
        SpecimenAvailability = new HL7IdType(
            20, HL7TypeOpt.Optional, false, false,
            1..2);
        SpecimenRejectReason = new HL7CweType(
            21, HL7TypeOpt.Optional, false, true);
        SpecimenQuality = new HL7CweType(
            22, HL7TypeOpt.Optional, false, false);
        SpecimenAppropriateness = new HL7CweType(
            23, HL7TypeOpt.Optional, false, false);
        SpecimenCondition = new HL7CweType(
            24, HL7TypeOpt.Optional, false, true);
        SpecimenCurrentQuantity = new HL7CqType(
            25, HL7TypeOpt.Optional, false, false);
        NumberOfSpecimenContainers = new HL7NmType(
            26, HL7TypeOpt.Optional, false, false, null,
            new HL7TypeCLen(4, false));
        ContainerType = new HL7CweType(
            27, HL7TypeOpt.Optional, false, false);
        ContainerCondition = new HL7CweType(
            28, HL7TypeOpt.Optional, false, false);
        SpecimenChildRole = new HL7CweType(
            29, HL7TypeOpt.Optional, false, false);
        AccessionId = new HL7CxType(
            30, HL7TypeOpt.Optional, false, true);
        OtherSpecimenId = new HL7CxType(
            31, HL7TypeOpt.Optional, false, true);
        ShipmentId = new HL7EiType(
            32, HL7TypeOpt.Optional, false, false);
        CultureStartDateTime = new HL7DtmType(
            33, HL7TypeOpt.Optional, false, false);
        CultureFinalDateTime = new HL7DtmType(
            34, HL7TypeOpt.Optional, false, false);
        ActionCode = new HL7IdType(
            35, HL7TypeOpt.Optional, false, false,
            2..3);

        // Parse must run after all field objects exist and before Value is assembled, because the
        // model below is built by reading those same fields.
        Parse(message);
        // SpecimenType's Value goes to the model's constructor, and a newly constructed
        // CodedWithExceptions is used when that Value is null. A message lacking the required type
        // therefore still yields a model. The remaining thirty-four fields are assigned to the
        // model properties of the same name. SetId, for example, ends up in Value.SetId as
        // whatever Parse left in the SetId field.
        Value = new Solrilor.Soldatia.Protocol.HL7.Commands.Models.Specimen(
            SpecimenType.Value ?? new CodedWithExceptions())
        {
            SetId = SetId,
            SpecimenIdentifier = SpecimenIdentifier,
            SpecimenParentIds = SpecimenParentIds,
            SpecimenTypeModifier = SpecimenTypeModifier,
            SpecimenAdditives = SpecimenAdditives,
            SpecimenCollectionMethod = SpecimenCollectionMethod,
            SpecimenSourceSite = SpecimenSourceSite,
            SpecimenSourceSiteModifier = SpecimenSourceSiteModifier,
            SpecimenCollectionSite = SpecimenCollectionSite,
            SpecimenRole = SpecimenRole,
            SpecimenCollectionAmount = SpecimenCollectionAmount,
            GroupedSpecimenCount = GroupedSpecimenCount,
            SpecimenDescription = SpecimenDescription,
            SpecimenHandlingCode = SpecimenHandlingCode,
            SpecimenRiskCode = SpecimenRiskCode,
            SpecimenCollectionDateTime = SpecimenCollectionDateTime,
            SpecimenReceivedDateTime = SpecimenReceivedDateTime,
            SpecimenExpirationDateTime = SpecimenExpirationDateTime,
            SpecimenAvailability = SpecimenAvailability,
            SpecimenRejectReason = SpecimenRejectReason,
            SpecimenQuality = SpecimenQuality,
            SpecimenAppropriateness = SpecimenAppropriateness,
            SpecimenCondition = SpecimenCondition,
            SpecimenCurrentQuantity = SpecimenCurrentQuantity,
            NumberOfSpecimenContainers = NumberOfSpecimenContainers,
            ContainerType = ContainerType,
            ContainerCondition = ContainerCondition,
            SpecimenChildRole = SpecimenChildRole,
            AccessionId = AccessionId,
            OtherSpecimenId = OtherSpecimenId,
            ShipmentId = ShipmentId,
            CultureStartDateTime = CultureStartDateTime,
            CultureFinalDateTime = CultureFinalDateTime,
            ActionCode = ActionCode,
        };
    }
}
