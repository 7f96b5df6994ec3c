/*
 * Holds an HL7 EI entity identifier as four optional nested components at sequences 1 to 4.
 * SetValue copies a whole EntityIdentifier into Value and pushes each field down to its child.
 * UpdateValue goes the other way and builds a new Value from the children's current state.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

public partial class HL7EiType : HL7Type, IHL7TypeValue<EntityIdentifier>
{
    public override string Name => "EI";
    public override int MaxSequence => 4;
    public override bool HasValue => Value is not null;
    public EntityIdentifier? Value { get; set; }

    public static implicit operator EntityIdentifier?(HL7EiType t) => t.Value;

    public HL7StType EntityIdentifier { get; }
    public HL7IsType NamespaceId { get; }
    public HL7StType UniversalId { get; }
    public HL7IdType UniversalIdType { get; }

    public HL7EiType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7EiValidator? validator = null)
        : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7EiValidator())
    {
        EntityIdentifier = new(1, HL7TypeOpt.Optional, isNested: true);
        NamespaceId = new(2, HL7TypeOpt.Optional, isNested: true);
        UniversalId = new(3, HL7TypeOpt.Optional, isNested: true);
        UniversalIdType = new(4, HL7TypeOpt.Optional, isNested: true);
    }

    public void SetValue(EntityIdentifier? value)
    {
        // A null argument returns early, leaving Value and every child as they were; nothing is
        // cleared.
        if (value is null)
            return;
            
        Value = value;
        EntityIdentifier.SetValue(value.Identifier);
        NamespaceId.SetValue(value.NamespaceId);
        UniversalId.SetValue(value.UniversalId);
        UniversalIdType.SetValue(value.UniversalIdType);
    }

    protected override void UpdateValue()
    {
        // Here EntityIdentifier after new names the type. Inside the initializer, the same name
        // used as a value reads the property of that name.
        Value = new EntityIdentifier
        {
            Identifier = EntityIdentifier,
            NamespaceId = NamespaceId.Value,
            UniversalId = UniversalId,
            UniversalIdType = UniversalIdType
        };
    }
}
