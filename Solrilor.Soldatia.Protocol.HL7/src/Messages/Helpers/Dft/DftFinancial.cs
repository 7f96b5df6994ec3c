using System.Text;
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Dft;

/// <summary>
/// One FT1 financial transaction with the NTE notes that follow it.
/// </summary>
internal class DftFinancial
{
    public HL7Ft1Segment FinancialTransaction { get; }

    public List<HL7NteSegment>? NotesAndCommentsForTransaction { get; init; }

    public DftFinancial(HL7Ft1Segment financialTransaction)
    {
        FinancialTransaction = financialTransaction;
    }

    /// <summary>
    /// Any segment other than FT1 or NTE is ignored. With several FT1 segments, the last one wins.
    /// </summary>
    public DftFinancial(List<byte[]> segments)
    {
        foreach (var segment in segments)
        {
            var baseSegment = HL7Segment.Create(segment);
            switch (baseSegment)
            {
                case HL7Ft1Segment ft1Segment:
                    FinancialTransaction = ft1Segment;
                    break;
                case HL7NteSegment nteSegment:
                    (NotesAndCommentsForTransaction ??= new List<HL7NteSegment>()).Add(nteSegment);
                    break;
            }
        }
        
        // Throws when the list holds no FT1 segment.
        if (FinancialTransaction == null)
            ThrowHelper.ThrowArgumentException("FinancialTransaction cannot be null");
    }

    public string GetStringFrames()
    {
        StringBuilder sb = new();
        sb.Append(FinancialTransaction.GetStringFrame());
        NotesAndCommentsForTransaction?.ForEach(n => sb.Append(n.GetStringFrame()));

        return sb.ToString();
    }
}
