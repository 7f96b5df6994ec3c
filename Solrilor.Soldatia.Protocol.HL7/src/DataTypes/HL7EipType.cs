/*
 * Holds an HL7 EIP pair made of two nested EI components: the placer-assigned identifier at
 * sequence 1 and the filler-assigned one at sequence 2. SetValue copies the pair into Value and
 * hands each half to its child. UpdateValue rebuilds the pair from the two children.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public class HL7EipType : HL7Type, IHL7TypeValue<EntityIdentifierPair>
{
    public override string Name => "EIP";
    public override int MaxSequence => 2;
    public override bool HasValue => Value is not null;
    public EntityIdentifierPair? Value { get; set; }

    public static implicit operator EntityIdentifierPair?(HL7EipType t) => t.Value;

    public HL7EiType PlacerAssignedIdentifier { get; } = new HL7EiType(1, HL7TypeOpt.Optional, isNested: true);
    public HL7EiType FillerAssignedIdentifier { get; } = new HL7EiType(2, HL7TypeOpt.Optional, isNested: true);

    /// <summary>
    /// opt has no default here and must be passed. A missing validator falls back to
    /// HL7DefaultValidator.
    /// </summary>
    public HL7EipType(int sequence, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
    {

    }

    public void SetValue(EntityIdentifierPair? value)
    {
        // Null returns early, so the current pair and both children stay unchanged.
        if (value is null)
            return;
            
        Value = value;
        PlacerAssignedIdentifier.SetValue(value.PlacerAssignedIdentifier);
        FillerAssignedIdentifier.SetValue(value.FillerAssignedIdentifier);
    }

    protected override void UpdateValue()
    {
        // Each child converts through HL7EiType's implicit operator, so the pair receives that
        // child's current Value, which may be null.
        Value = new EntityIdentifierPair
        {
            PlacerAssignedIdentifier = PlacerAssignedIdentifier,
            FillerAssignedIdentifier = FillerAssignedIdentifier,
        };
    }
}
