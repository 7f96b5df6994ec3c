/*
 * Converts between FinancialDft and the segment-based DftFinancial. Map from DftFinancial unwraps
 * each segment's Value. Map from FinancialDft wraps values in new FT1 and NTE segment objects.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Dft;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Dft;

internal class FinancialDftMapper : IMap<FinancialDft, DftFinancial>, IMap<DftFinancial, FinancialDft>
{
    /// <summary>
    /// Single shared instance, created on first access; Lazy&lt;T&gt; by default makes that
    /// creation thread-safe.
    /// </summary>
    public static FinancialDftMapper Instance =>  _lazy.Value;

    private static readonly Lazy<FinancialDftMapper> _lazy = new Lazy<FinancialDftMapper>(() => new FinancialDftMapper());

    public FinancialDft Map(DftFinancial target)
    {
        // Null notes stay null; otherwise each note's Value goes into a new list in the same
        // order.
        return new FinancialDft(target.FinancialTransaction.Value)
        {
            NotesAndCommentsForTransaction = target.NotesAndCommentsForTransaction?.Select(n => n.Value).ToList()
        };
    }

    public DftFinancial Map(FinancialDft target)
    {
        return new DftFinancial(new HL7Ft1Segment(target.FinancialTransaction))
        {
            NotesAndCommentsForTransaction = target.NotesAndCommentsForTransaction?.ConvertAll(n => new HL7NteSegment(n))
        };
    }
}
