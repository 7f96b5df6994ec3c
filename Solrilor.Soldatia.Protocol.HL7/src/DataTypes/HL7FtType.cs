using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// <p>HL7 Data Type: <c>Formatted Text Data (FT) </c></p>
/// <p>The data type, formatted text (FT), is a string, in which markup indicates the appearance or intent of the text.</p>
/// <p>E.g. "\.sp\" inserts a blank line.</p>
/// </summary>
public class HL7FtType : HL7Type, IHL7TypeValue<string>
{
    /// <summary>
    /// FT is written as a single field with no components, so the markup escapes stay inside the
    /// raw string.
    /// </summary>
    public override string Name => "FT";

    public override int MaxSequence => 1;

    public override bool HasValue => Value is not null;

    public string? Value { get; set; }

    /// <summary>
    /// Creates a new instance with the specified parameters.
    /// </summary>
    /// <param name="sequence">The sequence of this data type in its owning segment.</param>
    /// <param name="opt"><c>true</c> if if the item is optional, otherwise <c>false</c>.</param>
    /// <param name="isNested">Whether this item is nested inside another data type.</param>
    /// <param name="repeatable">Whether this item is repeatable.</param>
    /// <param name="len">The minimum and maximum length allowed for this item.</param>
    /// <param name="cLen">Conditional length data.</param>
    /// <param name="validator">The validator for this item.</param>
    public HL7FtType(int sequence, HL7TypeOpt opt, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7FtValidator? validator = null) : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7FtValidator())
    {
    }

    public override void Parse(string message)
    {
        // The whole field is kept as given, with no splitting on component separators and no
        // unescaping of the markup.
        this.Value = message;
    }

    public void SetValue(string value) => Value = value;

    /// <summary>
    /// With no child components there is nothing to rebuild from, so Value only changes through
    /// Parse or SetValue.
    /// </summary>
    protected override void UpdateValue()
    {
        // do nothing
    }

    /// <summary>
    /// A null value writes out as an empty field, never as the text "null".
    /// </summary>
    public override string ToString() => Value ?? string.Empty;
}
