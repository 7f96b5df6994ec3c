using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
///  <p>HL7 Data Type: <c>Observation grouper  (OG)</c></p>
/// <p>Components: <c>SI NM NM EI</c></p>
/// <p>Can be nested in <see cref="Segments.HL7ObrSegment"/></p>
/// <p>Allows managing complex panel definitions, which group related observation results.</p>
/// </summary>
public class HL7OgType : HL7Type, IHL7TypeValue<ObservationGrouper>
{
    public override string Name => "OG";

    /// <summary>
    /// OG has four components: original sub-identifier, group, sequence, identifier.
    /// </summary>
    public override int MaxSequence => 4;

    public override bool HasValue => Value is not null;

    public ObservationGrouper? Value { get; set; }

    public static implicit operator ObservationGrouper?(HL7OgType t) => t.Value;

    /// <summary>
    /// The text original identifier of the group within the source observation hierarchical multiple level.
    /// </summary>
    public HL7StType OriginalSubIdentifier { get; }

    /// <summary>
    /// <para>Length: 1..4</para>
    /// HL7 defined value for this group, as defined in <see cref="Commands.Models.ObservationGrouper.Group"/>.
    /// </summary>
    public HL7NmType Group { get; }

    /// <summary>
    /// <para>Length: 1..4</para>
    /// HL7 defined value for this sequence, as defined in <see cref="Commands.Models.ObservationGrouper.Sequence"/>.
    /// </summary>
    public HL7NmType Sequence { get; }

    /// <summary>
    /// Replaces <see cref="Commands.Models.EntityIdentifier"/>: <c>EI</c>
    /// <para>Duplicate of <see cref="Commands.Models.ObservationGrouper.Identifier"/></para>
    /// </summary>
    public HL7StType Identifier { get; }

    public HL7OgType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null)
        : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
    {
        OriginalSubIdentifier = new(1, HL7TypeOpt.Optional, isNested: true);
        Group = new(2, HL7TypeOpt.Optional, isNested: true);
        Sequence = new(3, HL7TypeOpt.Optional, isNested: true);
        Identifier = new(4, HL7TypeOpt.Optional, isNested: true);
    }

    /// <summary>
    /// Sets the particular value for <see cref="Value"/>.
    /// </summary>
    /// <param name="value">The new value.</param>
    public void SetValue(ObservationGrouper? value)
    {
        // A null argument is ignored, so old component values are kept.
        if (value is null)
            return;

        Value = value;
        OriginalSubIdentifier.SetValue(value.OriginalSubIdentifier);
        // Group and Sequence are already decimal?, so a null count stays null.
        Group.SetValue((HL7Numeric)value.Group);
        Sequence.SetValue((HL7Numeric)value.Sequence);
        Identifier.SetValue(value.Identifier);
    }

    /// <summary>
    /// Updates <see cref="Value"/> with the descendent(s) information.
    /// </summary>
    protected override void UpdateValue()
    {
        // The model is rebuilt from all four children, with the numbers coming back through the NM
        // implicit conversions.
        Value = new ObservationGrouper()
        {
            OriginalSubIdentifier = OriginalSubIdentifier,
            Group = Group,
            Sequence = Sequence,
            Identifier = Identifier
        };
    }
}
