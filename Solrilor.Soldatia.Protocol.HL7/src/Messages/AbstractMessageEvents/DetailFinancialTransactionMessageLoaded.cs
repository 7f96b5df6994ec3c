using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Dft;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Dft;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Patient;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;

/// <summary>
/// Announces a mapped financial-transaction message along with a callback to run once results are
/// sent.
/// </summary>
internal class DetailFinancialTransactionMessageLoaded : AbstractMessageEventBase
{
    internal HL7EvnSegment EventType { get; }

    internal HL7PidSegment PatientIdentification { get; }

    internal HL7Pd1Segment? AdditionalDemographic { get; }

    internal DftVisit? Visit { get; }

    internal List<DftCommonOrder>? CommonOrders { get; }

    internal List<DftFinancial> Financials { get; }

    public Func<Task> ResultsSentCallback { get; }


    public DetailFinancialTransactionMessageLoaded(DetailFinancialTransaction message, Func<Task> resultSentCallback)
    {
        // The mapper builds the groupings, and this object only copies its parts out.
        var detailFinancialTransaction = DetailFinancialTransactionMapper.Instance.Map(message);
        EventType = detailFinancialTransaction.EventType;
        PatientIdentification = detailFinancialTransaction.PatientIdentification;
        AdditionalDemographic = detailFinancialTransaction.AdditionalDemographic;
        Visit = detailFinancialTransaction.Visit;
        CommonOrders = detailFinancialTransaction.CommonOrders;
        Financials = detailFinancialTransaction.Financials;
        ResultsSentCallback = resultSentCallback;
    }
}
