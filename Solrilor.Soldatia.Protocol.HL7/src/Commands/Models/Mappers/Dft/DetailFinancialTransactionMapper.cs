/*
 * Converts a whole DFT message to and from its command model. The MSH header, EVN event, PID
 * patient and the financial groups go through the constructor, and the optional PD1, visit and
 * common-order parts are filled in afterwards. Visit, financial and common-order parts are handled
 * by their own singleton mappers, and the common-order mapper splits its part further.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Dft;

internal class DetailFinancialTransactionMapper : IMap<DetailFinancialTransaction, HL7DftMessage>,
    IMap<HL7DftMessage, DetailFinancialTransaction>
{
    private static readonly Lazy<DetailFinancialTransactionMapper> _lazy =
        new Lazy<DetailFinancialTransactionMapper>(() => new DetailFinancialTransactionMapper());

    /// <summary>
    /// These static initializers read the other mappers' Instance properties, so those singletons
    /// are created the first time this class is initialized.
    /// </summary>
    private static readonly VisitDftMapper _visitMapper = VisitDftMapper.Instance;
    private static readonly CommonOrderDftMapper _orderMapper = CommonOrderDftMapper.Instance;
    private static readonly FinancialDftMapper _financialMapper = FinancialDftMapper.Instance;

    public static DetailFinancialTransactionMapper Instance => _lazy.Value;

    public DetailFinancialTransaction Map(HL7DftMessage target)
    {
        return new DetailFinancialTransaction(target.Header!.Value!, target.EventType.Value!,
                target.PatientIdentification.Value!,
                target.Financials.ConvertAll(f => _financialMapper.Map(f)))
        {
            // `?.` gives null when there is no PD1 wrapper, while the reverse direction builds a
            // PD1 wrapper around AdditionalDemographic even when it is null.
            AdditionalDemographic = target.AdditionalDemographic?.Value,
            Visit = _visitMapper.Map(target.Visit),
            CommonOrders = target.CommonOrders?.Select(c => _orderMapper.Map(c)).ToList()
        };
    }

    public HL7DftMessage Map(DetailFinancialTransaction target)
    {
        return new HL7DftMessage(new HL7MshSegment(target.Header), new HL7EvnSegment(target.EventType),
            new HL7PidSegment(target.PatientIdentification),
            target.Financials.ConvertAll(f => _financialMapper.Map(f)), new HL7Pd1Segment(target.AdditionalDemographic),
            _visitMapper.Map(target.Visit), target.CommonOrders?.ConvertAll(c => _orderMapper.Map(c)));
    }
}
