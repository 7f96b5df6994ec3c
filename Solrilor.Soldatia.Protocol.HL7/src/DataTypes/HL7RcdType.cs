/*
 * Maps the RCD composite, a row or column definition, between a RowColumnDefinition model and
 * three optional nested components: a segment field name, a data type code and a numeric column
 * width. The class is internal, so only this assembly can build or read it. SetValue pushes a
 * model into the components and UpdateValue rebuilds a new model from them.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

internal class HL7RcdType : HL7Type, IHL7TypeValue<RowColumnDefinition>
{
    public override string Name => "RCD";

    public override int MaxSequence => 3;

    /// <summary>
    /// The positional constructor arguments are sequence, optionality, and then isNested set to
    /// true.
    /// </summary>
    public HL7StType SegmentFieldName { get; } = new(1, HL7TypeOpt.Optional, true);

    public HL7IdType DataType { get; } = new(2, HL7TypeOpt.Optional, true);
    
    public HL7NmType MaxColumnWidth { get; } = new(3, HL7TypeOpt.Optional, true);
    
    public override bool HasValue => Value is not null;
    
    public RowColumnDefinition? Value { get; set; }

    public HL7RcdType(int sequence, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, System.Range? len = null, HL7TypeCLen? cLen = null, IValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7DefaultValidator())
    {
    }

    public void SetValue(RowColumnDefinition? value)
    {
        // A null model is ignored and the earlier state is kept.
        if (value == null) return;
        Value = value;
        SegmentFieldName.SetValue(value.SegmentFieldName);
        DataType.SetValue(value.DataType);
        MaxColumnWidth.SetValue(value.MaxColumnWidth);
    }

    /// <summary>
    /// Builds a new model on each call from the components' current contents. The property
    /// assignments depend on the component types' implicit conversions.
    /// </summary>
    protected override void UpdateValue()
        => Value = new RowColumnDefinition
        {
            SegmentFieldName = SegmentFieldName,
            DataType = DataType,
            MaxColumnWidth = MaxColumnWidth
        };
}
