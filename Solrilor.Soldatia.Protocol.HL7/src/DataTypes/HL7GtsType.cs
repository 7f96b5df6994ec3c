using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;
using Solrilor.Soldatia.Protocol.HL7.DataTypes.Validators;

namespace Solrilor.Soldatia.Protocol.HL7.DataTypes;

/// <summary>
/// <p>HL7 Data Type: <c>General Timing Specification (GTS) </c></p>
/// <p>Components: <c>HL7Text (ST)</c></p>
/// <p>The timing specification (TS) data type has been replaced (extended) with the General Timing Specification (GTS) data type (starting with HL7 Version
/// 2.4). </p>
/// <p>The new data type is backward compatible with TS in that the first six components remain the same. </p>
/// <p>The seventh component of an EIT.4 (timing /quantity) field of an RXO segment contains the priority of the order. </p>
/// <example>
/// <list type="table">
/// <item>
/// <term>"QID"</term>
/// <description>Medically determined interval, usually expressed in Latin, e.g., "QID" means four times a day (the
/// interval between doses is determined by medical considerations and varies from patient to patient).</description>
/// </item>
/// <item>
/// <term>".q4h&gt;1137"</term>
/// <description>Duration of five administrations at 06-, 10-, 14-, 15- (HL7 Table 0078 Abnormal flag, value &gt;), 18-
/// hour intervals using a 24 hour clock and beginning at 11:37.</description>
/// </item>
/// <item>
/// <term>6.times.daily</term>
/// <description>Indicates that an order is to be administered (six (6) times per day), but the specific times for
/// administration have not been indicated.</description>
/// </item>
/// <item>
/// <term>"1204-0400"</term>
/// <description>Indicates that an order is to be administered (at 12:04 P.M.) and notification of orders is to be
/// received (at 4 A.M.) in the receiving facility timezone.</description>
/// </item>
/// </list>
/// </example>
/// </summary>
public class HL7GtsType : HL7Type, IHL7TypeValue<GeneralTimingSpecification>
{
    public override string Name => "GTS";

    public override int MaxSequence => 1;

    public override bool HasValue => Value is not null;

    public GeneralTimingSpecification? Value { get; set; }

    public static implicit operator GeneralTimingSpecification?(HL7GtsType t) => t.Value;

    /// <summary>
    /// Defines when some action is to take place.
    /// </summary>
    public HL7StType Timing { get; }

    public HL7GtsType(int sequence, HL7TypeOpt opt = HL7TypeOpt.Optional, bool isNested = false, bool repeatable = false, Range? len = null, HL7TypeCLen? cLen = null, HL7GtsValidator? validator = null)
        : base(sequence, opt, isNested, repeatable, len, cLen, validator ?? new HL7GtsValidator())
    {
        Timing = new(1, HL7TypeOpt.Optional, isNested: true);
    }

    /// <summary>
    /// Sets the particular value for <see cref="Value"/>.
    /// </summary>
    /// <param name="value">The new value.</param>
    public void SetValue(GeneralTimingSpecification? value)
    {
        // A null argument leaves the existing Value and Timing untouched, so this cannot be used
        // to clear the field.
        if (value is null)
            return;

        Value = value;
        // Timing is fed from the model so that writing the child component gives the same text as
        // Value.
        Timing.SetValue(value.Value);
    }

    /// <summary>
    /// Updates <see cref="Value"/> with the descendent(s) information.
    /// </summary>
    protected override void UpdateValue()
    {
        Value = new GeneralTimingSpecification { Value = Timing };
    }
}
