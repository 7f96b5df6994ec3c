/*
 * Holds one OML order group keyed by its common order. Notes, timing, the nested observation
 * request, financial transactions and billing are all optional and init-only.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;

public class OrderOml
{
    public CommonOrder CommonOrder { get; }
    public List<NotesAndComments>? NotesAndCommentsForOrder { get; init; } // NTE
    public List<TimingQuantity>? TimingQuantity { get; init; } = null!;
    public OrderObservationRequestOml? ObservationRequest { get; init; }
    public List<FinancialTransaction>? FinancialTransactions { get; init; } // FT1-11-Transaction Batch Totals
    public Billing? BillingSegment { get; init; }

    public OrderOml(CommonOrder commonOrder)
    {
        CommonOrder = commonOrder;
    }
}
