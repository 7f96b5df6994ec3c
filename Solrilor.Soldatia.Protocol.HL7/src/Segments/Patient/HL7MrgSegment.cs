/*
 * Describes the MRG segment as seven positional field objects for prior identifiers, account,
 * visit and name. It either creates the segment empty or fills it from raw bytes through the base
 * Parse. Unlike CON, it keeps no model and exposes no Value.
 */
using Solrilor.Soldatia.Protocol.HL7.DataTypes;

namespace Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

internal sealed class HL7MrgSegment : HL7Segment
{
    public override string FrameShortName => "MRG";
    public override int MaxSequence => 7;
    public HL7CxType PriorPatientIdentifierList { get; } = new(1, DataTypes.Components.HL7TypeOpt.Required, isNested: false, repeatable: true);
    /// <summary>
    /// Positions 2 and 4 stay declared with the Withdrawn option, which keeps sequence numbers 1 to
    /// 7 contiguous up to MaxSequence.
    /// </summary>
    [Obsolete("Withdrawn as of v2.7")]
    public HL7UnkType PriorAlternatePatientId { get; } = new(2, DataTypes.Components.HL7TypeOpt.Withdrawn, isNested: false, repeatable: false);
    public HL7CxType PriorPatientAccountNumber { get; } = new(3, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    [Obsolete("Withdrawn as of v2.7")]
    public HL7UnkType PriorPatientId { get; } = new(4, DataTypes.Components.HL7TypeOpt.Withdrawn, isNested: false, repeatable: false);
    public HL7CxType PriorVisitNumber { get; } = new(5, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: false);
    public HL7CxType PriorAlternateVisitId { get; } = new(6, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: true);
    public HL7XpnType PriorPatientName { get; } = new(7, DataTypes.Components.HL7TypeOpt.Optional, isNested: false, repeatable: true);

    /// <summary>
    /// Leaves every field object at its initial state.
    /// </summary>
    public HL7MrgSegment()
    {
    }

    public HL7MrgSegment(in ReadOnlySpan<byte> message)
    {
        Parse(message);
    }
}
