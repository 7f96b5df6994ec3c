namespace Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;

/// <summary>
/// An event with no payload that signals a request for patients.
/// </summary>
public class PatientsRequested : AbstractMessageEventBase
{
    public PatientsRequested()
    {
    }
}
