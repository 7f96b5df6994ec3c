/*
 * Handles a device session between topics. Device messages are mapped into host records, saved
 * through the matching command and then acknowledged. Host actions only set flags in the state. A
 * NextAction on an open session runs the due topic operations in priority order. Each branch
 * returns the next operation, the reply (or Poct1A2Message.Empty) and a new immutable GlobalState,
 * and most branches advance the message number. A null message hands the session to
 * AbnormalTermination.
 */
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Operations;

/// <summary>
/// Between topics. Stores what the device sends (hello, status, observations, events) and
/// acknowledges it; takes the host's actions into the state; on NextAction starts the next topic
/// due, and ends the session when none is left.
/// </summary>
internal class Idle : Poct1A2Operation
{
    /// <summary>
    /// Every switch arm keeps Idle as the next step except the null case; StartNextTopic may return
    /// another operation chosen by a topic.
    /// </summary>
    public override async Task<ResponseResult> ReceiveMessage(Poct1A2Message? message, GlobalState globalState, PoctCommands commands)
    {
        // A message that failed validation is acknowledged with its error and not stored.
        if (message is HelR01 or DstR01 or ObsR01 or ObsR02 or EvsR01 && message.ValidationResult?.Failed == true)
        {
            // The failed ValidationResult goes into the acknowledgement, the number still
            // advances, and nothing is saved. Other message types fall through to the switch even
            // when their validation failed.
            return Acknowledge(globalState.SendAndContinue());
        }

        switch (message)
        {
            case HelR01 hello:
                await commands.SaveHello.Run(GetHello(hello));
                // Opened marks the session open and sets NeedTime and NeedDirectives, plus each
                // list topic whose load command is present.
                return Acknowledge(globalState.Opened(commands));
            case DstR01 status:
                await commands.SaveDeviceStatus.Run(GetDeviceStatus(status));
                // The device's HasNewObservations flag overwrites NeedObservations, so a status
                // reporting none clears an earlier host request for observations.
                return Acknowledge(globalState.SendAndContinue() with { NeedObservations = status.HasNewObservations });
            case ObsR01 observations:
                // R01 carries patient results and R02 non-patient ones (QC, calibration and the
                // like); each goes to its own save command.
                await commands.SavePatientObservation.Run(PoctObservationCollection.GetPatientObservations(observations));
                return Acknowledge(globalState.SendAndContinue());
            case ObsR02 observations:
                await commands.SaveNonPatientObservation.Run(PoctObservationCollection.GetNonPatientObservations(observations));
                return Acknowledge(globalState.SendAndContinue());
            case EvsR01 events:
                await commands.SaveEvents.Run(GetEvents(events));
                return Acknowledge(globalState.SendAndContinue());
            // End of topic and keep-alive are only acknowledged; Poct1A2 queues the next
            // NextAction after an EOT.
            case EotR01 or KpaR01:
                return Acknowledge(globalState.SendAndContinue());
            case EndR01:
                // The device ended the session, so it is closed, though the END still gets an ACK.
                return Acknowledge(globalState.Terminated());
            case AckR01 or EscR01:
                // No reply goes out. If END.R01 was sent earlier (Terminating), the device's
                // answer closes the session. Otherwise the state is returned unchanged, without a
                // new message number.
                return new ResponseResult(Idle, Poct1A2Message.Empty,
                    globalState.Status == GlobalState.SessionStatus.Terminating ? globalState.Terminated() : globalState);
            case EventAction action:
                // Only flags and lists change here, with no new message number; the topic runs on
                // a later NextAction.
                return new ResponseResult(Idle, Poct1A2Message.Empty, TakeAction(action, globalState));
            case NextAction when globalState.Status == GlobalState.SessionStatus.Open:
                return await StartNextTopic(globalState, commands);
            case NextAction:
                // While the session is Closed, Aborting or Terminating, a NextAction is ignored.
                return new ResponseResult(Idle, Poct1A2Message.Empty, globalState);
            case not null:
                // Any other message the device sends gets an ESC with UnsupportedTopic and the
                // session stays in Idle.
                return new ResponseResult(Idle,
                    Responses.GetEsc(message, globalState, commands.LoadCurrentDateTime(), PoctEscapeDetail.UnsupportedTopic),
                    globalState.SendAndContinue());
            default:
                // Only a null message gets here; the status becomes Aborting and
                // AbnormalTermination sends the abnormal end on its next NextAction.
                return new ResponseResult(AbnormalTermination, Poct1A2Message.Empty, globalState.AbnormalTermination());
        }

        // Only the non-null arms call this. The reply is built from the incoming globalState,
        // while the state passed in becomes the returned state.
        ResponseResult Acknowledge(GlobalState state) => new(Idle,
            Responses.GetAck(message, globalState, commands.LoadCurrentDateTime(), message.ValidationResult), state);
    }

    /// <summary>
    /// Lists and locks are sent when the host asks; vendor settings and lists go with the
    /// directives. Comments have no topic here, and events are not requested (the device sends
    /// them on its own).
    /// </summary>
    private static GlobalState TakeAction(EventAction action, GlobalState state) => action switch
    {
        PoctLock => state with { NeedLock = true },
        PoctUnlock => state with { NeedUnlock = true },
        PoctOperatorList operators => state with { OperatorList = operators, NeedOperators = true },
        PoctPatientList patients => state with { PatientList = patients, NeedPatients = true },
        PoctRequestObservations => state with { NeedObservations = true },
        PoctCommentList or PoctRequestEvents => state,
        _ => state with { NeedDirectives = true }
    };

    /// <summary>
    /// Starts the first topic due. A topic that ends at once without sending anything hands on to
    /// the next one; with none left the session is ended.
    /// </summary>
    private async Task<ResponseResult> StartNextTopic(GlobalState state, PoctCommands commands)
    {
        // Loops until a topic sends something or leaves Idle, or until no topic is due.
        while (true)
        {
            // Observations have no operation of their own: a REQ "ROBS" is sent directly and the
            // flag is cleared.
            if (state.NeedObservations)
            {
                return new ResponseResult(Idle, Responses.GetReq(state, commands.LoadCurrentDateTime(), "ROBS"),
                    state.SendAndContinue() with { NeedObservations = false });
            }

            // Arm order sets the priority: lock, unlock, time, operators, patients, materials,
            // directives, Osler orders. The first five flags are cleared here; the last three stay
            // set and are left to their topic.
            var (topic, next) = state switch
            {
                { NeedLock: true } => (SendLock, state with { NeedLock = false }),
                { NeedUnlock: true } => (SendUnlock, state with { NeedUnlock = false }),
                { NeedTime: true } => (SendTime, state with { NeedTime = false }),
                { NeedOperators: true } => (SendOperators, state with { NeedOperators = false }),
                { NeedPatients: true } => (SendPatients, state with { NeedPatients = false }),
                { NeedQCMaterialsList: true } or { NeedTestMaterialsList: true } => (SendMaterials, state),
                { NeedDirectives: true } => (SendVendorDirectives, state),
                { NeedOslerOrders: true } => (SendOslerOrders, state),
                _ => ((Poct1A2Operation?)null, state)
            };
            if (topic is null)
            {
                // With nothing due, the normal END is sent and the status becomes Terminating; the
                // device's ACK or ESC then closes the session in the arm above.
                return new ResponseResult(Idle, Responses.GetNormalEnd(state, commands.LoadCurrentDateTime()), state.Terminating(commands));
            }

            // The topic starts from the state with its flag already cleared, as if it had just
            // been chosen.
            var result = await topic.ReceiveMessage(new NextAction(), next, commands);
            // Empty is a single shared instance, so a reference comparison tells whether the topic
            // sent nothing.
            if (result.Response != Poct1A2Message.Empty || result.NextOperation != Idle)
            {
                return result;
            }

            // Example: a lock topic that returns Empty and Idle hands on its state, and the next
            // pass tries unlock.
            state = result.State;
        }
    }

    /// <summary>
    /// A missing DEV gives a device whose fields are all null; capabilities stay null when DCP or
    /// DSC is absent.
    /// </summary>
    private static PoctHello GetHello(HelR01 hello) => new()
    {
        Device = new PoctDevice
        {
            DeviceId = hello.Dev?.DevDeviceId?.V,
            VendorId = hello.Dev?.DevVendorId?.V,
            ModelId = hello.Dev?.DevModelId?.V,
            SerialId = hello.Dev?.DevSerialId?.V,
            ManufactureName = hello.Dev?.DevManufacturerName?.V,
            HardwareVersion = hello.Dev?.DevHwVersion?.V,
            SoftwareVersion = hello.Dev?.DevSwVersion?.V,
            DeviceName = hello.Dev?.DevDeviceName?.V,
            VirtualMedicalDevice = hello.Dev?.DevVmdName?.V,
            VirtualMedicalDeviceId = hello.Dev?.DevVmdId?.V,
            DeviceCapabilities = hello.Dev?.Dcp is { } dcp
                ? new PoctDeviceCapabilities { ApplicationTimeout = dcp.DcpApplicationTimeout?.V, VendorSpecific = dcp.DcpVendorSpecific }
                : null,
            DeviceStaticCapabilities = hello.Dev?.Dsc is { } dsc
                ? new PoctDeviceStaticCapabilities
                {
                    ConnectionProfile = dsc.DscConnectionProfileCd?.V,
                    TopicSupported = dsc.DscTopicsSupportedCd?.Select(t => t.V).ToArray(),
                    DirectivesSuported = dsc.DscDirectivesSupportedCd?.Select(d => d.V).ToArray(),
                    MaxMessageSize = dsc.DscMaxMessageSz?.V
                }
                : null
        }
    };

    /// <summary>
    /// Counts that are missing or not integers become null instead of failing the parse.
    /// </summary>
    private static PoctDeviceStatus GetDeviceStatus(DstR01 status) => new()
    {
        StatusDateTime = status.Dst?.DstStatusDttm?.DateTime,
        Condition = status.Dst?.DstConditionCd?.Condition,
        NewObservationsQty = int.TryParse(status.Dst?.DstNewObservationsQty?.V, out var observations) ? observations : null,
        NewEventsQty = int.TryParse(status.Dst?.DstNewEventsQty?.V, out var events) ? events : null,
        ObservationsUpdateDateTime = status.Dst?.DstObservationsUpdateDttm?.DateTime,
        EventsUpdateDateTime = status.Dst?.DstEventsUpdateDttm?.DateTime,
        OperatorsUpdateDateTime = status.Dst?.DstOperatorsUpdateDttm?.DateTime,
        PatientsUpdateDateTime = status.Dst?.DstPatientsUpdateDttm?.DateTime
    };

    /// <summary>
    /// A missing EVT list gives an empty list, so SaveEvents always receives a list.
    /// </summary>
    private static List<PoctEvent> GetEvents(EvsR01 events) =>
        events.Evt?.ConvertAll(e => new PoctEvent
        {
            Description = e.EvtDescription?.V,
            Severity = e.EvtSeverityCd?.V,
            DateTime = e.EvtEventDttm?.DateTime
        }) ?? new List<PoctEvent>();
}
