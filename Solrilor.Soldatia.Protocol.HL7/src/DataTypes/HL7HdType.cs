using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// <p>HL7 Data Type: <c>Hierarchic Designator (HD) </c></p>
/// <p>Components: <c>ST ID ID</c></p>
/// <para><see cref="HL7HdType"/> consists of a maximum of three components. The general usage is </para>
/// <para><c>&lt;namespace ID&gt;^&lt;universal ID&gt;^&lt;universal ID type&gt;</c></para>
/// <p>An entity name is defined within a hierarchic system where each name is an element of a list - a set of names
/// of elements of the same kind.</p>
/// <p>The components are: </p>
/// <list type="bullet">
/// <item>
/// <description><c>&lt;namespace ID ST&gt;</c> - The first component, the namespace ID (IS), is that of the system
/// originating the data.</description>
/// </item>
/// <item>
/// <description><c>&lt;universal ID ST&gt;</c> - The universal ID is a unique code system for any locally unique
/// identifier.</description>
/// </item>
/// <item>
/// <description><c>&lt;universal ID type ID&gt;</c> - The third component is a character string describing the
/// scheme used to uniquely identify the individual user based on the identifier in the second
/// component.</description>
/// </item>
/// </list>
/// </summary>
public class HL7HdType : HL7Type, IHL7TypeValue<HierarchicDesignator>
{
    public override string Name => "HD";

    /// <summary>
    /// HD has three components, namespace ID, universal ID and universal ID type, in that order.
    /// </summary>
    public override int MaxSequence => 3;

    public override bool HasValue => Value is not null;

    public HierarchicDesignator? Value { get; set; }

    public static implicit operator HierarchicDesignator?(HL7HdType t) => t.Value;

    /// <summary>
    /// ID of an entity that has defined a set of unique IDs. Related to <see cref="Commands.Models.HierarchicDesignator.NamespaceId"/>.
    /// </summary>
    public HL7StType NamespaceId { get; }

    /// <summary>
    /// unique identifier defined within a specified domain by some assigning authority.
    /// Related to <see cref="Commands.Models.HierarchicDesignator.UniversalId"/>
    /// </summary>
    public HL7StType UniversalId { get; }

    /// <summary>
    /// ID type assigned by the assigning authority. Related to <see cref="Commands.Models.HierarchicDesignator.UniversalIdType"/>.
    /// </summary>
    public HL7StType UniversalIdType { get; }

    public HL7HdType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7HdValidator? validator = null)
        : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7HdValidator())
    {
        NamespaceId = new(1, HL7TypeOpt.Optional, isNested: true);
        UniversalId = new(2, HL7TypeOpt.Optional, isNested: true);
        UniversalIdType = new(3, HL7TypeOpt.Optional, isNested: true);
    }

    /// <summary>
    /// Sets the particular value for <see cref="Value"/>.
    /// </summary>
    /// <param name="value">The new value.</param>
    public void SetValue(HierarchicDesignator? value)
    {
        // A null argument is ignored rather than clearing the field, so a previous value stays in
        // place.
        if (value is null)
            return;

        Value = value;
        // Each child is set in component order so the written text matches the model, e.g.
        // "LAB^1.2.3^ISO".
        NamespaceId.SetValue(value.NamespaceId);
        UniversalId.SetValue(value.UniversalId);
        UniversalIdType.SetValue(value.UniversalIdType);
    }

    /// <summary>
    /// Updates <see cref="Value"/> with the descendent(s) information.
    /// </summary>
    protected override void UpdateValue()
    {
        // The model is rebuilt from the three children each time, so edits made to a child
        // directly show up in Value.
        Value = new HierarchicDesignator()
        {
            NamespaceId = NamespaceId,
            UniversalId = UniversalId,
            UniversalIdType = UniversalIdType
        };
    }
}
