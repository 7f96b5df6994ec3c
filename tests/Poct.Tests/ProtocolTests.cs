/*
 * Runs a whole POCT1-A2 device session through a Device that wraps the Poct1A2 protocol over a
 * loopback transport, with the test playing the device by hand. Write frames a message body with
 * the XML declaration and the shared header and feeds it in two pieces. Reply splits what the host
 * sends into single messages and queues them, since one chunk may hold two. The commands collect
 * hellos and observations into lists for inspection, answer time requests with Conversation.Now
 * and supply a lock. The lock and unlock are posted through SendMessage before the observation
 * topic ends.
 */
using System.Text;
using System.Xml.Linq;
using Solrilor.Soldatia.Core;
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Protocol.POCT1_A2;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Tests.Support;
using Xunit;

namespace Poct.Tests;

/// <summary>
/// A POCT1-A2 device conversation through the protocol class in the Solrilor.Soldatia.Core engine, over the loopback transport.
/// </summary>
public class ProtocolTests
{
    /// <summary>
    /// Every device message carries control id 5, which the host echoes back as ack_control_id.
    /// </summary>
    private const string Hdr = """<HDR><HDR.control_id V="5" /><HDR.version_id V="POCT01" /><HDR.creation_dttm V="2024-03-05T14:00:00+01:00" /></HDR>""";

    /// <summary>
    /// One SVC with a single patient observation. Passing an empty method drops OBS.method_cd,
    /// which validation requires.
    /// </summary>
    private static string Svc(string id, string method = """<OBS.method_cd V="M" />""") =>
        $"""<SVC><SVC.role_cd V="OBS" /><SVC.observation_dttm V="2024-03-05T13:50:00+01:00" /><PT><PT.patient_id V="P-7" /><OBS><OBS.observation_id V="{id}" /><OBS.value V="5.2" U="%" />{method}</OBS></PT></SVC>""";

    private readonly List<PoctHello> _hellos = new();
    private readonly List<PoctPatientObservation> _observations = new();
    private readonly LoopbackTransport _transport = new();
    /// <summary>
    /// Holds host messages left over when one transport chunk carried more than one.
    /// </summary>
    private readonly Queue<XElement> _replies = new();
    private readonly Device _device;

    public ProtocolTests()
    {
        // The two callbacks record hellos and observations; the observations of one message are
        // added as one batch.
        var commands = new PoctCommands(1, (_, hello) => Add(_hellos, hello), (_, o) => Add(_observations, o.ToArray()),
            loadCurrentDateTime: () => Conversation.Now, loadLock: _ => Task.FromResult<PoctLock?>(new PoctLock()));
        _device = new Device(1, new Poct1A2(commands), _transport, new TestLogger());
        // Start is not awaited: the device runs in the background while the test talks to it
        // through the transport.
        _ = _device.Start();
    }

    private static Task Add<T>(List<T> list, params T[] items)
    {
        list.AddRange(items);
        return Task.CompletedTask;
    }

    /// <summary>The device writes one message, in two pieces so the frame is cut from the link.</summary>
    private void Write(string body)
    {
        // The root name lies between '<' and the first '>', for example HEL.R01 from
        // "<HEL.R01><DEV>...".
        var root = body[1..body.IndexOf('>')];
        // Skips '<', the root and '>' (root length plus 2), then splices Hdr in behind a rebuilt
        // start tag.
        var message = $"""<?xml version="1.0" encoding="utf-8"?>{"\r\n"}<{root}>{Hdr}{body[(root.Length + 2)..]}""";
        // The first 20 characters end inside the XML declaration, so the engine has to join both
        // pieces before it can parse anything.
        _transport.DeviceWrites(message[..20]);
        _transport.DeviceWrites(message[20..] + "\r\n");
    }

    private Task<XElement> Send(string body)
    {
        Write(body);
        return Reply();
    }

    /// <summary>The host's next message; the engine may send two in one piece.</summary>
    private async Task<XElement> Reply()
    {
        while (_replies.Count == 0)
        {
            // Splitting on "<?xml" leaves each message with the rest of its declaration, which the
            // cut after "?>" then removes.
            foreach (var reply in Encoding.UTF8.GetString(await _transport.NextSent()).Split("<?xml", StringSplitOptions.RemoveEmptyEntries))
            {
                // Parse accepts the trailing CRLF, because whitespace after the root element is
                // allowed.
                _replies.Enqueue(XElement.Parse(reply[(reply.IndexOf("?>") + 2)..]));
            }
        }

        return _replies.Dequeue();
    }

    private static string? V(XElement message, string element) => message.Descendants(element).FirstOrDefault()?.Attribute("V")?.Value;

    [Fact]
    public async Task DeviceConversationIsAcknowledgedStoredAndGetsThePostedLock()
    {
        var ack = await Send("""<HEL.R01><DEV><DEV.device_id V="QL-9" /></DEV></HEL.R01>""");
        Assert.Equal(("ACK.R01", "AA", "5"), (ack.Name.LocalName, V(ack, "ACK.type_cd"), V(ack, "ACK.ack_control_id")));
        Assert.Equal("QL-9", Assert.Single(_hellos).Device.DeviceId);

        // After a request the host waits for the device's topic: the device's ACK gets no reply.
        ack = await Send("""<DST.R01><DST><DST.status_dttm V="2024-03-05T14:07:00+01:00" /><DST.new_observations_qty V="2" /><DST.condition_cd V="R" /></DST></DST.R01>""");
        var request = await Reply();
        // The DST reports new observations, and the host follows its ACK with a request for them.
        Assert.Equal(("ACK.R01", "REQ.R01", "ROBS"), (ack.Name.LocalName, request.Name.LocalName, V(request, "REQ.request_cd")));
        Write("""<ACK.R01><ACK><ACK.type_cd V="AA" /><ACK.ack_control_id V="3" /></ACK></ACK.R01>""");

        ack = await Send($"<OBS.R01>{Svc("HBA1C")}{Svc("GLU")}</OBS.R01>");
        Assert.Equal("AA", V(ack, "ACK.type_cd"));
        // Two SVCs in one message are saved as two observations, in document order.
        Assert.Equal(new[] { "HBA1C", "GLU" }, _observations.Select(o => o.Observations!.Single().ObservationId));

        ack = await Send($"<OBS.R01>{Svc("HBA1C", method: "")}</OBS.R01>");
        Assert.Equal("AE", V(ack, "ACK.type_cd"));
        Assert.Contains("OBS.method_cd", V(ack, "ACK.note_txt"));
        // The rejected message stores nothing, so the count stays at two.
        Assert.Equal(2, _observations.Count);

        // Posted before the EOT; after acknowledging the EOT, the host follows with the lock
        // directive from the loader.
        await _device.SendMessage(new ProtocolMessage(new PoctLock()));
        await _device.SendMessage(new ProtocolMessage(new PoctUnlock()));
        ack = await Send("""<EOT.R01><EOT><EOT.topic_cd V="OBS" /></EOT></EOT.R01>""");
        Assert.Equal("ACK.R01", ack.Name.LocalName);
        var directive = await Reply();
        Assert.Equal(("DTV.R01", "LOCK"), (directive.Name.LocalName, V(directive, "DTV.command_cd")));

        // Without an unlock to load, the unlock topic sends nothing and the session goes on.
        var next = await Send("""<ACK.R01><ACK><ACK.type_cd V="AA" /><ACK.ack_control_id V="4" /></ACK></ACK.R01>""");
        Assert.Equal(("DTV.R02", "SET_TIME"), (next.Name.LocalName, V(next, "DTV.command_cd")));
    }
}
