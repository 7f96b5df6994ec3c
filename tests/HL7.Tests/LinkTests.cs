/*
 * Drives the HL7 protocol end to end through the core engine over a loopback transport. Each test
 * connects a Link, which completes the NMD handshake, then plays the peer by writing framed
 * messages and reads the frames the link sends back. Results that the HL7Commands callbacks hand
 * over are caught in TaskCompletionSource objects and awaited with a 10 s limit. Frame and Parse
 * are imported statically from MessageTests. The tests cover the version-dependent patient query,
 * a query timeout, ADT acknowledgement, ORM and OML replies, and outgoing ORU results and order
 * cancellations.
 */
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Protocol.HL7.Commands;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adr;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Adt;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oml;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oru;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Rtb;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.Messages.AbstractMessageEvents;
using static HL7.Tests.MessageTests;

namespace HL7.Tests;

// Conversations through the core engine. Saves happen after the link's 5 s of quiet, so each class
// (run in parallel with the others) holds one conversation.

public class HandshakeAndPatientQueryTests
{
    /// <summary>
    /// Runs once with a 2.4 peer and once with a 2.5.1 peer. The version the peer states in its
    /// handshake ACK decides which query the link sends later.
    /// </summary>
    [Theory]
    [InlineData("2.4")]
    [InlineData("2.5.1")]
    public async Task Handshake_records_the_peer_version_which_picks_the_patient_query(string peerVersion)
    {
        // Completed by the save callbacks below. SetResult would throw if a callback ran a second
        // time.
        var requested = new TaskCompletionSource<PatientResponse>();
        var tabular = new TaskCompletionSource<TabularPatientList>();
        // 7 is the same number the quiet-link test expects back through saveTimeout.
        var commands = new HL7Commands(7,
            saveRequestedPatients: (_, p) => { requested.SetResult(p); return Task.CompletedTask; },
            saveTabularPatientList: (_, p) => { tabular.SetResult(p); return Task.CompletedTask; });
        // Connect returns only after the session reached Idle, and it hands back the first frame
        // the link sent.
        var (link, nmd) = await Link.Connect(commands, peerVersion);
        // Disposal stops the Device when the test ends, also after a failed assertion.
        await using var _ = link;

        // \v (VT) opens the frame. The sending application and facility are the names given to the
        // HL7 protocol inside Link.
        Assert.StartsWith("\vMSH|^~\\&|TLINK|CLINIC|", nmd);
        Assert.Contains("|NMD^N02^NMD_N02|", nmd);
        // The NCK segment must start with the current UTC date in yyyyMMdd form.
        Assert.Contains("\rNCK|" + DateTime.UtcNow.ToString("yyyyMMdd"), nmd);
        // No field of the NMD may carry the text Unknown.
        Assert.DoesNotContain("Unknown", nmd);

        // PatientsRequested is raised on the device side, and the link reacts by sending a query
        // frame to the peer.
        await link.Device.SendMessage(new ProtocolMessage(new PatientsRequested()));
        var query = await link.Peer.NextFrame();

        if (peerVersion == "2.4")
        {
            // A 2.4 peer gets the older QRY^A19 query with a QRD segment.
            Assert.Equal("QRY^A19^QRY_A19", Parse(query).Header.MessageType.ToString());
            Assert.Contains("\rQRD|", query);
            // The ADR^A19 reply lists two patients, each as a PID followed by a PV1. The link
            // parses the reply and passes it to saveRequestedPatients.
            link.Peer.PeerSends(Frame(@"MSH|^~\&|LIS|LAB|TLINK|CLINIC|20240301100500||ADR^A19^ADR_A19|R1|P|2.4",
                "MSA|AA|1", "QRD|20240301100000|R|I|1|||1^RD|APN|||T",
                "PID|1||P-1^^^HOSP^MR||Smith^Anna||19750512|F", "PV1|1|O",
                "PID|2||P-2^^^HOSP^MR||Brown^Tom||19601101|M", "PV1|2|I"));

            // The 10 s wait is longer than the link's 5 s quiet period that comes before any save.
            var patients = await requested.Task.WaitAsync(TimeSpan.FromSeconds(10));
            // Patients come back in the order of the PID segments in the reply.
            Assert.Equal(new[] { "P-1", "P-2" }, patients.QueryResponses.Select(r => r.PatientIdentification.PatientIdentifierList.IdNumber));
        }
        else
        {
            // A 2.5.1 peer gets a QBP^Z75 tabular query instead, with query tag Q0001.
            var qbp = Assert.IsType<HL7QbpZ75Message>(Parse(query));
            Assert.Equal("QBP^Z75^QBP_Q13", qbp.Header.MessageType.ToString());
            Assert.Contains("\rQPD|Z75^Tabular Patient List^HL7nnnn|Q0001", query);
            // The RTB^Z76 reply echoes Q0001 in QAK and QPD. RDF declares two columns, and each
            // RDT segment is one row.
            link.Peer.PeerSends(Frame(@"MSH|^~\&|LIS|LAB|TLINK|CLINIC|20240301100500||RTB^Z76^RTB_K13|R1|P|2.5.1",
                "MSA|AA|1", "QAK|Q0001|OK", "QPD|Z75^Tabular Patient List^HL7nnnn|Q0001|P-1|Smith",
                "RDF|2|PatientList^CX^20~PatientName^XPN^48", "RDT|P-1^^^HOSP^MR|Smith^Anna", "RDT|P-2^^^HOSP^MR|Brown^Tom"));

            var list = await tabular.Task.WaitAsync(TimeSpan.FromSeconds(10));
            // Two RDT segments give two rows.
            Assert.Equal(2, list.TableRowData.Count);
            // The user parameters are the QPD fields after the query tag, here P-1 and Smith.
            Assert.Equal(new[] { "P-1", "Smith" }, list.QueryParameterDefinition.UserParameters);
        }
        // Waiting for Idle lets the session finish its save cycle before disposal stops the
        // Device.
        await link.Log.WaitFor("Idle");
    }
}

public class QuietLinkTests
{
    [Fact]
    public async Task Unanswered_patient_query_raises_the_timeout_callback()
    {
        var timedOut = new TaskCompletionSource<int>();
        // Only saveTimeout is supplied, and it receives the number given as the first HL7Commands
        // argument.
        var (link, _) = await Link.Connect(new HL7Commands(7, saveTimeout: id => { timedOut.SetResult(id); return Task.CompletedTask; }));
        await using var _ = link;

        await link.Device.SendMessage(new ProtocolMessage(new PatientsRequested()));
        // The query frame is read but never answered, so the link is left waiting for a reply.
        await link.Peer.NextFrame();

        // The timeout callback must fire with 7 within the 10 s limit.
        Assert.Equal(7, await timedOut.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        await link.Log.WaitFor("Idle");
    }
}

public class IncomingPatientTests
{
    [Fact]
    public async Task Adt_is_acknowledged_and_the_patient_saved_after_quiet()
    {
        var registered = new TaskCompletionSource<RegisterPatient>();
        var (link, _) = await Link.Connect(new HL7Commands(7,
            saveRegisteredPatient: (_, p) => { registered.SetResult(p); return Task.CompletedTask; }));
        await using var _ = link;

        // The peer opens this exchange with an ADT^A01 whose control id is ADT001 and whose
        // sending application is HIS.
        link.Peer.PeerSends(Frame(@"MSH|^~\&|HIS|WARD|TLINK|CLINIC|20240201080000||ADT^A01^ADT_A01|ADT001|P|2.5",
            "EVN|A01|20240201075900", "PID|1||P-42^^^HOSP^MR||Smith^Anna||19750512|F", "PV1|1|I|WARD1^101^A"));

        // The ACK is read before the save callback is awaited, because the save only comes after
        // the quiet period.
        var ack = Assert.IsType<HL7AckMessage>(Parse(await link.Peer.NextFrame()));
        // The ACK mirrors trigger A01, is addressed back to HIS as receiving application, and
        // echoes ADT001 with accept code AA.
        Assert.Equal(("ACK^A01^ACK", "HIS", "ADT001", "AA"), (ack.Header.MessageType.ToString(),
            ack.Header.Value.ReceivingApplication.NamespaceId, ack.MessageAcknowledgment!.MessageControlId.Value,
            ack.MessageAcknowledgment.AcknowledgmentCode.Value));

        var patient = await registered.Task.WaitAsync(TimeSpan.FromSeconds(10));
        // Checks the identifier, the given name and the point of care from the PV1 assigned
        // location.
        Assert.Equal(("P-42", "Anna", "WARD1"), (patient.PatientIdentification.PatientIdentifierList.IdNumber,
            patient.PatientIdentification.PatientName.GivenName, patient.PatientVisit.AssignedPatientLocation!.PointOfCare.NamespaceId));
    }
}

public class IncomingOrderTests
{
    [Fact]
    public async Task Orm_and_oml_are_answered_and_saved_even_beside_a_patient_without_handler()
    {
        var orm = new TaskCompletionSource<GeneralOrder>();
        var oml = new TaskCompletionSource<LaboratoryOrderMessage>();
        var (link, _) = await Link.Connect(new HL7Commands(7,
            saveOml: (_, o) => { oml.SetResult(o); return Task.CompletedTask; },
            saveGeneralOrder: (_, o) => { orm.SetResult(o); return Task.CompletedTask; }));
        await using var _ = link;

        // No patient handler is given: the pending patient must not keep the orders from being saved.
        link.Peer.PeerSends(Frame(@"MSH|^~\&|LIS|LAB|TLINK|CLINIC|20240301090000||ADT^A08^ADT_A01|M0|P|2.5",
            "EVN|A08|20240301090000", "PID|1||P-9^^^HOSP^MR||Doe^Jane", "PV1|1|O"));
        // The three messages are queued back to back, and the replies are expected in the same
        // order.
        link.Peer.PeerSends(Frame(@"MSH|^~\&|LIS|LAB|TLINK|CLINIC|20240301090000||ORM^O01^ORM_O01|M1|P|2.3",
            "PID|1||P-9^^^HOSP^MR||Doe^Jane", "ORC|NW|ORD-1", "OBR|1|ORD-1||INR^Prothrombin INR^LN"));
        link.Peer.PeerSends(Frame(@"MSH|^~\&|LIS|LAB|TLINK|CLINIC|20240301090001||OML^O21^OML_O21|M2|P|2.5.1",
            "PID|1||P-9^^^HOSP^MR||Doe^Jane", "ORC|NW|ORD-2", "OBR|1|ORD-2||GLU^Glucose^LN"));

        // The first reply is the ACK to the ADT^A08, which has no handler.
        Assert.Equal("ACK^A08^ACK", Parse(await link.Peer.NextFrame()).Header.MessageType.ToString());
        // The ORM is answered with ORR^O02, whose MSA echoes control id M1.
        Assert.Equal(("ORR^O02^ORR_O02", "M1"), Acked(await link.Peer.NextFrame()));
        // The OML is answered with an ORL^O22 message, not a plain ACK.
        var orl = Assert.IsType<HL7OrlMessage>(Parse(await link.Peer.NextFrame()));
        Assert.Equal(("ORL^O22^ORL_O22", "M2"), (orl.Header.MessageType.ToString(), orl.MessageAcknowledgment.MessageControlId.Value));

        var general = await orm.Task.WaitAsync(TimeSpan.FromSeconds(10));
        // These are order control, placer order number and the service code of the first order's
        // OBR.
        Assert.Equal(("NW", "ORD-1", "INR"), (general.GeneralOrderOrders[0].CommonOrder.OrderControl,
            general.GeneralOrderOrders[0].CommonOrder.PlacerOrderNumber.Identifier,
            general.GeneralOrderOrders[0].OrderDetails!.ObservationRequest.UniversalServiceIdentifier.Identifier));
        var laboratory = await oml.Task.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal("ORD-2", laboratory.Orders[0].CommonOrder.PlacerOrderNumber.Identifier);
    }

    /// <summary>
    /// Parses a frame that must be an HL7AckMessage and returns its message type and the
    /// acknowledged control id.
    /// </summary>
    private static (string, string) Acked(string frame)
    {
        var ack = Assert.IsType<HL7AckMessage>(Parse(frame));
        return (ack.Header.MessageType.ToString(), ack.MessageAcknowledgment!.MessageControlId.Value!);
    }
}

public class OutgoingResultTests
{
    [Fact]
    public async Task Results_loaded_go_out_as_an_oru_that_reads_back_the_same_and_run_the_callback()
    {
        // No save callbacks are needed here. Completion is signalled by the delegate that travels
        // with each outgoing message.
        var (link, _) = await Link.Connect(new HL7Commands(7));
        await using var _ = link;
        var sent = new TaskCompletionSource();
        // Shaped as ConnectorService builds them.
        var results = new UnsolicitedObservation(new List<PatientObservationRequestOru>
        {
            new(new List<PatientObservationResultOru>
            {
                new(new ObservationRequest(new CodedWithExceptions { Identifier = "INR" })
                    { SetId = "1", PlacerOrderNumber = new EntityIdentifier { Identifier = "ORD-1" }, SpecimenSource = "LOT7" })
                {
                    ObservationResults = new List<ObservationResult>
                    {
                        new(new CodedWithExceptions { Identifier = "INR" }, "F")
                        {
                            // Minute 30 and second 5 are set so that the round trip can check both
                            // survive the ORU date-time encoding.
                            SetId = "1", ValueType = "NM", ObservationValue = "2.4", DateTimeOfTheObservation = new DTM(2024, 3, 1, 9, 30, 5),
                            Units = new CodedWithExceptions { Identifier = "INR" }, InterpretationCodes = new CodedWithExceptions { Identifier = "H" }
                        }
                    },
                    Specimens = new List<Specimen> { new(new CodedWithExceptions { Identifier = "WB" }) { SetId = "1" } }
                }
            })
            {
                PatientIdentification = new PatientIdentification(new ExtendedCompositeIdWithCheckDigit("P-9", ""),
                    new ExtendedPersonName(new FamilyName("Doe")) { GivenName = "Jane" }) { PID = "1", BirthDate = new DTM(1970, 5, 6) }
            }
        });

        // ResultsLoaded carries the results and a callback that the link runs once the ORU has
        // gone out.
        await link.Device.SendMessage(new ProtocolMessage(new ResultsLoaded(results, () => { sent.SetResult(); return Task.CompletedTask; })));

        // The sent frame is parsed with the same parser used for incoming messages, so every field
        // asserted below checks the encode-then-decode round trip.
        var oru = Assert.IsType<HL7OruMessage>(Parse(await link.Peer.NextFrame()));
        await sent.Task.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal("ORU^R01^ORU_R01", oru.Header.MessageType.ToString());
        // Each level must hold exactly one entry, matching the single request, order, result and
        // specimen built above.
        var request = Assert.Single(oru.UnsolicitedObservation!.PatientObservationRequests);
        Assert.Equal(("P-9", "Doe", "Jane", 1970), (request.PatientIdentification!.PatientIdentifierList.IdNumber,
            request.PatientIdentification.PatientName.FamilyName.Surname, request.PatientIdentification.PatientName.GivenName,
            request.PatientIdentification.BirthDate!.Date.Year));
        var order = Assert.Single(request.PatientObservationResults);
        Assert.Equal(("ORD-1", "INR", "LOT7"), (order.ObservationRequest.PlacerOrderNumber.Identifier,
            order.ObservationRequest.UniversalServiceIdentifier.Identifier, order.ObservationRequest.SpecimenSource));
        var result = Assert.Single(order.ObservationResults!);
        // 30 and 5 are the minute and second of the DTM set on the result.
        Assert.Equal(("2.4", "NM", "INR", "H", "F", 30, 5), (result.ObservationValue, result.ValueType, result.Units.Identifier,
            result.InterpretationCodes.Identifier, result.ObservationResultStatus, result.DateTimeOfTheObservation.Time.Minutes!.Value,
            result.DateTimeOfTheObservation.Time.Seconds!.Value));
        Assert.Equal("WB", Assert.Single(order.Specimens!).SpecimenType.Identifier);
    }

    [Fact]
    public async Task Order_cancellation_goes_out_as_orm_and_the_orr_reply_is_taken()
    {
        var (link, _) = await Link.Connect(new HL7Commands(7));
        await using var _ = link;
        var sent = new TaskCompletionSource();
        // Shaped as ConnectorService builds a cancellation.
        var cancel = new GeneralOrder(null!, null, null, new List<NotesAndComments> { new() { Comment = "Cancelled by user" } },
            new List<GeneralOrderOrder> { new(new CommonOrder("OC") { PlacerOrderNumber = new EntityIdentifier { Identifier = "ORD-5" } }, null!) });

        // The cancellation carries one order with control OC and placer number ORD-5, plus one
        // note, and the delegate completes sent.
        await link.Device.SendMessage(new ProtocolMessage(new GeneralOrderMessageLoaded(cancel, () => { sent.SetResult(); return Task.CompletedTask; })));

        var orm = await link.Peer.NextFrame();
        await sent.Task.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Contains("|ORM^O01^ORM_O01|", orm);
        // The note goes out as an NTE segment with the comment in its third field.
        Assert.Contains("\rNTE|||Cancelled by user", orm);
        Assert.Contains("\rORC|OC|ORD-5", orm);

        // The peer replies with ORR^O02, which the link must take as the answer to its ORM.
        link.Peer.PeerSends(Frame(@"MSH|^~\&|LIS|LAB|TLINK|CLINIC|20240301090000||ORR^O02^ORR_O02|R9|P|2.3", "MSA|AA|1"));
        // A following ADT is sent so that its ACK can be awaited, which shows the ORR was handled
        // before the errors are checked.
        link.Peer.PeerSends(Frame(@"MSH|^~\&|LIS|LAB|TLINK|CLINIC|20240301090000||ADT^A08^ADT_A01|M0|P|2.5",
            "EVN|A08|20240301090000", "PID|1||P-9^^^HOSP^MR||Doe^Jane", "PV1|1|O"));
        await link.Peer.NextFrame();
        // Nothing handled so far, the ORR included, may have logged an error.
        Assert.Empty(link.Log.Errors);
    }
}
