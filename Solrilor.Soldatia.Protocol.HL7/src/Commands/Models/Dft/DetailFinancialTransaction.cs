/*
 * Top-level detail financial transaction model built on CommandModelBase. The header, event type,
 * patient identification and financial entries are required constructor arguments. Demographics,
 * visit and common orders are init-only and stay null unless set.
 */
using System.Collections.Generic;
using Solrilor.Soldatia.Core.ProtocolManagement.Command;
using Solrilor.Soldatia.Protocol.HL7.Constants;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Dft;

public class DetailFinancialTransaction : CommandModelBase
{
    public MessageHeader Header { get; }
    public EventType EventType { get; }
    public PatientIdentification PatientIdentification { get; }
    public PatientAdditionalDemographic? AdditionalDemographic { get; init; }
    public VisitDft? Visit { get; init; }
    public List<CommonOrderDft>? CommonOrders { get; init; }
    /// <summary>
    /// Required list; the constructor stores the caller's list as given, without checking for null
    /// or empty.
    /// </summary>
    public List<FinancialDft> Financials { get; }

    public DetailFinancialTransaction(MessageHeader header, EventType eventType, PatientIdentification patientIdentification, List<FinancialDft> financials)
    {
        Header = header;
        EventType = eventType;
        PatientIdentification = patientIdentification;
        Financials = financials;
    }
}
