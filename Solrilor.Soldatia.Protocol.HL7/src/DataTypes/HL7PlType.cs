using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// <p>HL7 Data Type: <c>Person Location (PL) </c></p>
/// <p>PL is a person location type form, which is made up of 11 components</p>
/// </summary>
public class HL7PlType : HL7Type, IHL7TypeValue<PersonLocation>
{
    public override string Name => "PL";

    /// <summary>
    /// PL has eleven components in the order of the properties below.
    /// </summary>
    public override int MaxSequence => 11;

    public override bool HasValue => Value is not null;

    /// <summary>
    /// Gets or sets the Person Location information
    /// </summary>
    public PersonLocation? Value { get; set; }

    public static implicit operator PersonLocation?(HL7PlType t) => t.Value;

    /// <summary>
    /// Point of Care. Corresponds to <see cref="Commands.Models.PersonLocation.PointOfCare"/>
    /// </summary>
    public HL7HdType PointOfCare { get; }

    /// <summary>
    /// Room. Corresponds to <see cref="Commands.Models.PersonLocation.Room"/>
    /// </summary>
    public HL7HdType Room { get; }

    /// <summary>
    /// Bed. Corresponds to <see cref="Commands.Models.PersonLocation.Bed"/>
    /// </summary>
    public HL7HdType Bed { get; }

    /// <summary>
    /// Facility. Corresponds to <see cref="Commands.Models.PersonLocation.Facility"/>
    /// </summary>
    public HL7HdType Facility { get; }

    /// <summary>
    /// Location Status. Corresponds to <see cref="Commands.Models.PersonLocation.LocationStatus"/>
    /// </summary>
    public HL7IsType LocationStatus { get; }

    /// <summary>
    /// Person Location Type. Corresponds to <see cref="Commands.Models.PersonLocation.PersonLocationType"/>
    /// </summary>
    public HL7IsType PersonLocationType { get; }

    /// <summary>
    /// Building. Corresponds to <see cref="Commands.Models.PersonLocation.Building"/>
    /// </summary>
    public HL7HdType Building { get; }

    /// <summary>
    /// Floor. Corresponds to <see cref="Commands.Models.PersonLocation.Floor"/>
    /// </summary>
    public HL7HdType Floor { get; }

    /// <summary>
    /// Location Description. Corresponds to <see cref="Commands.Models.PersonLocation.LocationDescription"/>
    /// </summary>
    public HL7StType LocationDescription { get; }

    /// <summary>
    /// Comprehensive Location Identifier. Corresponds to <see cref="Commands.Models.PersonLocation.ComprehensiveLocationIdentifier"/>
    /// </summary>
    public HL7EiType ComprehensiveLocationIdentifier { get; }

    /// <summary>
    /// Assigning Authority For Location. Corresponds to <see cref="Commands.Models.PersonLocation.AssigningAuthorityForLocation"/>
    /// </summary>
    public HL7HdType AssigningAuthorityForLocation { get; }

    public HL7PlType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null)
        : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
    {
        PointOfCare = new(1, HL7TypeOpt.Optional, isNested: true);
        Room = new(2, HL7TypeOpt.Optional, isNested: true);
        Bed = new(3, HL7TypeOpt.Optional, isNested: true);
        Facility = new(4, HL7TypeOpt.Optional, isNested: true);
        LocationStatus = new(5, HL7TypeOpt.Optional, isNested: true);
        PersonLocationType = new(6, HL7TypeOpt.Optional, isNested: true);
        Building = new(7, HL7TypeOpt.Optional, isNested: true);
        Floor = new(8, HL7TypeOpt.Optional, isNested: true);
        LocationDescription = new(9, HL7TypeOpt.Optional, isNested: true);
        ComprehensiveLocationIdentifier = new(10, HL7TypeOpt.Optional, isNested: true);
        AssigningAuthorityForLocation = new(11, HL7TypeOpt.Optional, isNested: true);
    }

    /// <summary>
    /// Sets the particular value for <see cref="Value"/>.
    /// </summary>
    /// <param name="value">The new value.</param>
    public void SetValue(PersonLocation? value)
    {
        // A null argument leaves every component and Value as they were; it never clears the
        // location.
        if (value is null)
            return;

        Value = value;
        // Children are set in component order, and a null part is passed straight to each child's
        // SetValue, so what happens to it depends on that child.
        PointOfCare.SetValue(value.PointOfCare);
        Room.SetValue(value.Room);
        Bed.SetValue(value.Bed);
        Facility.SetValue(value.Facility);
        // The IS children take plain strings, so a null status or location type clears that child;
        // the HD children ignore null.
        LocationStatus.SetValue(value.LocationStatus);
        PersonLocationType.SetValue(value.PersonLocationType);
        Building.SetValue(value.Building);
        Floor.SetValue(value.Floor);
        LocationDescription.SetValue(value.LocationDescription);
        ComprehensiveLocationIdentifier.SetValue(value.ComprehensiveLocationIdentifier);
        AssigningAuthorityForLocation.SetValue(value.AssigningAuthorityForLocation);
    }

    /// <summary>
    /// Updates <see cref="Value"/> with the descendent(s) information.
    /// </summary>
    protected override void UpdateValue()
    {
        // The IS parts are read through .Value because they map to strings, while the composite
        // parts use their implicit conversions to model types.
        Value = new PersonLocation
        {
            PointOfCare = PointOfCare,
            Room = Room,
            Bed = Bed,
            Facility = Facility,
            LocationStatus = LocationStatus.Value,
            PersonLocationType = PersonLocationType.Value,
            Building = Building,
            Floor = Floor,
            LocationDescription = LocationDescription,
            ComprehensiveLocationIdentifier = ComprehensiveLocationIdentifier,
            AssigningAuthorityForLocation = AssigningAuthorityForLocation
        };
    }
}
