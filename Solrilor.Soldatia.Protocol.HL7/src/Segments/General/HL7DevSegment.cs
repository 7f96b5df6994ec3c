/*
 * Translates the HL7 DEV device segment between a Device model and seventeen positional field
 * objects. Building from a model copies each model property into the matching field through
 * SetValue. Building from bytes runs the inherited Parse first and then converts every field back
 * into a Device with explicit casts. Value holds the model in both directions, except when a null
 * model is given, where it stays null.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using System;
namespace Solrilor.Soldatia.Protocol.HL7.Segments.General;
internal sealed class HL7DevSegment : HL7Segment
{// DEV does not share a name with its data type
    public override string FrameShortName => "DEV";
    /// <summary>
    /// Matches the seventeen fields declared below, which take positions 1 through 17.
    /// </summary>
    public override int MaxSequence => 17;
    public Device? Value { get; }
    /// <summary>
    /// ActionCode accepts two characters (2..3 excludes its end) and is the only required DEV field.
    /// </summary>
    public HL7IdType ActionCode { get; } = new(1, HL7TypeOpt.Required, len: 2..3);
    /// <summary>
    /// Marked Conditional rather than Optional, as is DeviceType at position 3. No condition is
    /// checked in this class itself.
    /// </summary>
    public HL7EiType UniqueDeviceIdentifier { get; } = new(2, HL7TypeOpt.Conditional);
    /// <summary>
    /// repeatable: true is set here and on DeviceStatus and SafetyCharacteristics, while the other
    /// fields leave that parameter at its default.
    /// </summary>
    public HL7CneType DeviceType { get; } = new(3, HL7TypeOpt.Conditional, repeatable: true);
    public HL7CneType DeviceStatus { get; } = new(4, HL7TypeOpt.Optional, repeatable: true);
    public HL7XonType ManufacturerDistributor { get; } = new(5, HL7TypeOpt.Optional);
    public HL7StType BrandName { get; } = new(6, HL7TypeOpt.Optional);
    public HL7StType ModelIdentifier { get; } = new(7, HL7TypeOpt.Optional);
    public HL7StType CatalogueIdentifier { get; } = new(8, HL7TypeOpt.Optional);
    public HL7EiType UdiDeviceIdentifier { get; } = new(9, HL7TypeOpt.Optional);
    public HL7StType DeviceLotNumber { get; } = new(10, HL7TypeOpt.Optional);
    public HL7StType DeviceSerialNumber { get; } = new(11, HL7TypeOpt.Optional);
    public HL7DtmType DeviceManufactureDate { get; } = new(12, HL7TypeOpt.Optional);
    public HL7DtmType DeviceExpiryDate { get; } = new(13, HL7TypeOpt.Optional);
    public HL7CweType SafetyCharacteristics { get; } = new(14, HL7TypeOpt.Optional, repeatable: true);
    public HL7EiType DeviceDonationIdentification { get; } = new(15, HL7TypeOpt.Optional);
    public HL7StType SoftwareVersionNumber { get; } = new(16, HL7TypeOpt.Optional);
    public HL7CneType ImplantationStatus { get; } = new(17, HL7TypeOpt.Optional);

    public HL7DevSegment(Device? value)
    {
        // With a null model the constructor returns before any SetValue call, so Value stays null
        // and every field keeps its initial state.
        if (value is null)
        {
            return;
        }
        Value = value;
        // The SetValue calls follow field position order, from 1 through 17, mirroring the
        // declarations above.
        ActionCode.SetValue(value.ActionCode);
        UniqueDeviceIdentifier.SetValue(value.UniqueDeviceIdentifier);
        DeviceType.SetValue(value.DeviceType);
        DeviceStatus.SetValue(value.DeviceStatus);
        ManufacturerDistributor.SetValue(value.ManufacturerDistributor);
        BrandName.SetValue(value.BrandName);
        ModelIdentifier.SetValue(value.ModelIdentifier);
        CatalogueIdentifier.SetValue(value.CatalogueIdentifier);
        UdiDeviceIdentifier.SetValue(value.UdiDeviceIdentifier);
        DeviceLotNumber.SetValue(value.DeviceLotNumber);
        DeviceSerialNumber.SetValue(value.DeviceSerialNumber);
        DeviceManufactureDate.SetValue(value.DeviceManufactureDate);
        DeviceExpiryDate.SetValue(value.DeviceExpiryDate);
        SafetyCharacteristics.SetValue(value.SafetyCharacteristics);
        DeviceDonationIdentification.SetValue(value.DeviceDonationIdentification);
        SoftwareVersionNumber.SetValue(value.SoftwareVersionNumber);
        ImplantationStatus.SetValue(value.ImplantationStatus);
    }

    public HL7DevSegment(in ReadOnlySpan<byte> message)
    {
        // Parse must precede the initializer, which reads the parsed field objects.
        Parse(message);
        // Device takes the action code through its constructor. When ActionCode.Value is null, an
        // empty string is passed instead, so this constructor always builds a Value.
        Value = new(ActionCode.Value ?? string.Empty)
        {
            UniqueDeviceIdentifier = (EntityIdentifier)UniqueDeviceIdentifier,
            DeviceType = (CodedWithNoExceptions)DeviceType,
            DeviceStatus = (CodedWithNoExceptions)DeviceStatus,
            ManufacturerDistributor = (ExtendedCompositeNameAndIdentificationNumberForOrganizations)ManufacturerDistributor,
            BrandName = ((string)BrandName),
            ModelIdentifier = ((string)ModelIdentifier),
            CatalogueIdentifier = ((string)CatalogueIdentifier),
            UdiDeviceIdentifier = (EntityIdentifier)UdiDeviceIdentifier,
            DeviceLotNumber = ((string)DeviceLotNumber),
            DeviceSerialNumber = ((string)DeviceSerialNumber),
            DeviceManufactureDate = (DTM)DeviceManufactureDate,
            DeviceExpiryDate = (DTM)DeviceExpiryDate,
            SafetyCharacteristics = (CodedWithExceptions)SafetyCharacteristics,
            DeviceDonationIdentification = (EntityIdentifier)DeviceDonationIdentification,
            SoftwareVersionNumber = ((string)SoftwareVersionNumber),
            ImplantationStatus = (CodedWithNoExceptions)ImplantationStatus
        };
    }
}
