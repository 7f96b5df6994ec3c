using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Operations.OslerOrigin;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Operations;

/// <summary>
/// Base of the conversation steps. Each step is one instance shared by every device, so a step
/// keeps nothing of a session; all of that lives in GlobalState.
/// </summary>
internal abstract class Poct1A2Operation
{
    public static Poct1A2Operation Idle { get; } = new Idle();
    public static Poct1A2Operation AbnormalTermination { get; } = new AbnormalTermination();
    public static Poct1A2Operation SendLock { get; } = new SendLock();
    public static Poct1A2Operation SendUnlock { get; } = new SendUnlock();
    public static Poct1A2Operation SendMaterials { get; } = new SendMaterials();
    public static Poct1A2Operation SendOperators { get; } = new SendOperators();
    public static Poct1A2Operation SendPatients { get; } = new SendPatients();
    public static Poct1A2Operation SendTime { get; } = new SendTime();
    public static Poct1A2Operation SendVendorDirectives { get; } = new SendVendorDirectives();
    public static Poct1A2Operation SendOslerOrders { get; } = new SendOslerOrders();
    public static Poct1A2Operation RequestOslerOrdersPatientId { get; } = new RequestOslerOrdersPatientId();
    public static Poct1A2Operation RequestOslerPatientDemographicPatientId { get; } = new RequestOslerPatientDemographicPatientId();

    /// <summary>
    /// Handles one message (a NextAction when the step is to start or go on) and tells what to
    /// send, which step takes the next message and the new state.
    /// </summary>
    public abstract Task<ResponseResult> ReceiveMessage(Poct1A2Message? message, GlobalState globalState, PoctCommands commands);
}
