/*
 * Drives the POCT1-A2 operations directly, without a transport. Conversation stands in for the
 * engine: it feeds one device's messages to the current operation and keeps the next operation and
 * the GlobalState that come back. Each test starts at one outgoing topic. Next lets the host speak
 * first and Ack answers each host message. The test then checks the returned markup and that the
 * conversation ends in Idle. Loader delegates passed through Conversation.Commands supply the data
 * each topic sends, and V reads single fields out of the replies.
 */
using System.Xml.Linq;
using NodaTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Commands;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Telrivel;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Virtual;
using Solrilor.Soldatia.Protocol.POCT1_A2.Operations;
using Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;
using Xunit;

namespace Poct.Tests;

/// <summary>
/// Plays the engine's part for one device: hands each message to the current operation and keeps
/// what it returns.
/// </summary>
internal sealed class Conversation(PoctCommands commands, Poct1A2Operation start, GlobalState? state = null)
{
    /// <summary>
    /// A fixed host clock at a +01:00 offset, returned by the time loader so replies that carry the
    /// host's time are predictable. ProtocolTests reuses it.
    /// </summary>
    public static readonly ZonedDateTime Now = Instant.FromUtc(2024, 3, 5, 13, 0).InZone(DateTimeZone.ForOffset(Offset.FromHours(1)));
    /// <summary>
    /// A fresh GlobalState is used when none is given; the material test passes its own to set the
    /// Need flags.
    /// </summary>
    public GlobalState State { get; private set; } = state ?? new();
    public Poct1A2Operation Operation { get; private set; } = start;

    /// <summary>
    /// The message may be null, which the abnormal-termination test uses for a device message that
    /// never came.
    /// </summary>
    public async Task<XElement?> Receive(Poct1A2Message? message)
    {
        var result = await Operation.ReceiveMessage(message, State, commands);
        (Operation, State) = (result.NextOperation, result.State);
        // Poct1A2Message.Empty means no reply. Anything else is written and parsed back, so tests
        // inspect the markup the device would receive.
        return result.Response == Poct1A2Message.Empty ? null : XElement.Parse(Poct1A2MessageSerializer.Write(result.Response));
    }

    /// <summary>
    /// Splices a header with control id 77 in after the root start tag. For
    /// "&lt;END.R01&gt;&lt;/END.R01&gt;" the name is END.R01 and the remainder "&lt;/END.R01&gt;"
    /// follows the header. Splitting on space and '&gt;' lets the name end at either character.
    /// </summary>
    public Task<XElement?> Device(string body) => Receive(Poct1A2MessageSerializer.Read(
        $"""<{body.Split(' ', '>')[0][1..]}><HDR><HDR.control_id V="77" /><HDR.version_id V="POCT01" /><HDR.creation_dttm V="2024-03-05T14:00:00+01:00" /></HDR>{body[(body.IndexOf('>') + 1)..]}"""));

    /// <summary>
    /// A positive device ACK with a fixed ack_control_id of 1, used to move each topic on to its
    /// next message.
    /// </summary>
    public Task<XElement?> Ack() => Device("""<ACK.R01><ACK><ACK.type_cd V="AA" /><ACK.ack_control_id V="1" /></ACK></ACK.R01>""");
    /// <summary>
    /// NextAction lets the host send first, which starts the topic the conversation was created at.
    /// </summary>
    public Task<XElement?> Next() => Receive(new NextAction());

    /// <summary>
    /// Only the loaders a test passes are filled in. The current-time slot returns Now, and every
    /// other positional slot is null.
    /// </summary>
    public static PoctCommands Commands(
        PoctCommandDefinitions.LoadPatientList? loadPatientList = null, PoctCommandDefinitions.LoadOperatorList? loadOperatorList = null,
        PoctCommandDefinitions.LoadQCMaterialList? loadQCMaterialList = null, PoctCommandDefinitions.LoadTestMaterialList? loadTestMaterialList = null,
        PoctCommandDefinitions.LoadUnlock? loadUnlock = null, PoctCommandDefinitions.LoadLock? loadLock = null,
        PoctCommandDefinitions.LoadSightConfig? loadSightConfig = null, PoctCommandDefinitions.LoadSightQCs? loadSightQCs = null,
        PoctCommandDefinitions.LoadTelrivelConfig? loadTelrivelConfig = null) =>
        new(1, null, null, null, () => Now, null, null, null, null, loadPatientList,
            loadOperatorList, loadQCMaterialList, loadTestMaterialList, null, loadUnlock, loadLock, null, loadSightConfig,
            loadSightQCs, null, null, null, null, null, null, loadTelrivelConfig, null, null, null);
}

public class OperationTests
{
    /// <summary>
    /// Yields null, instead of throwing, for a null message or a missing element or attribute.
    /// </summary>
    private static string? V(XElement? message, string element) => message?.Descendants(element).FirstOrDefault()?.Attribute("V")?.Value;

    [Fact]
    public async Task TimeIsSetAndAFaultyEndIsAcknowledgedWithItsErrorCode()
    {
        var device = new Conversation(Conversation.Commands(), Poct1A2Operation.SendTime);

        var time = await device.Next();
        // The host's first message uses control id 0001.
        Assert.Equal(("DTV.R02", "SET_TIME", "0001"), (time!.Name.LocalName, V(time, "DTV.command_cd"), V(time, "HDR.control_id")));
        var ack = await device.Device("<END.R01></END.R01>");
        // END.R01 is answered with AE and error detail 2, acknowledging the device's control id
        // 77. The host's own control id has moved on to 0002.
        Assert.Equal(("AE", "2", "77", "0002"), (V(ack, "ACK.type_cd"), V(ack, "ACK.error_detail_cd"), V(ack, "ACK.ack_control_id"), V(ack, "HDR.control_id")));
        Assert.Same(Poct1A2Operation.Idle, device.Operation);
    }

    [Fact]
    public async Task OperatorListGoesOutInBatchesOfTenThenEot()
    {
        // Twelve operators with a batch size of 10 go out as two OPL messages, 10 and then 2.
        var operators = Enumerable.Range(1, 12).Select(i => new PoctOperator
            { Id = $"OP{i}", Name = $"Ann Lee {i}", FirstName = "Ann", MiddleName = "Lee", LastName = $"{i}" });
        var device = new Conversation(Conversation.Commands(loadOperatorList: _ => Task.FromResult(new PoctOperatorList(operators, 10))),
            Poct1A2Operation.SendOperators);

        var first = await device.Next();
        Assert.Equal(("OPL.R01", 10), (first!.Name.LocalName, first.Elements("OPR").Count()));
        // MiddleName is written as the MID element inside the operator's name.
        Assert.Equal("Lee", V(first, "MID"));
        var second = await device.Ack();
        Assert.Equal(new[] { "OP11", "OP12" }, second!.Descendants("OPR.operator_id").Select(e => e.Attribute("V")!.Value));
        // Each batch goes out under a new host control id.
        Assert.NotEqual(V(first, "HDR.control_id"), V(second, "HDR.control_id"));
        // Once the last batch is acknowledged, the topic closes with an EOT naming OPL.
        Assert.Equal("OPL", V(await device.Ack(), "EOT.topic_cd"));
        Assert.Same(Poct1A2Operation.Idle, device.Operation);
    }

    [Fact]
    public async Task PatientUpdatesGoOutAsInsertsThenDeletes()
    {
        // One patient to insert and one to delete. Each list is sent in its own PTL.R02, marked by
        // its UPD action code.
        var list = new PoctPatientList(new[] { new PoctPatient { PID = "P1", Name = "A" } }, new[] { new PoctPatient { PID = "P2", Name = "B" } }, 10);
        var device = new Conversation(Conversation.Commands(loadPatientList: _ => Task.FromResult(list)), Poct1A2Operation.SendPatients);

        var insert = await device.Next();
        Assert.Equal(("PTL.R02", "I", "P1"), (insert!.Name.LocalName, V(insert, "UPD.action_cd"), V(insert, "PT.patient_id")));
        var delete = await device.Ack();
        Assert.Equal(("D", "P2"), (V(delete, "UPD.action_cd"), V(delete, "PT.patient_id")));
        Assert.Equal("PTL", V(await device.Ack(), "EOT.topic_cd"));
    }

    [Fact]
    public async Task MaterialListsAreClearedThenSentAndKeptPerDevice()
    {
        // Eleven QC lots at ten per message go out as 10 and then 1.
        var lots = Enumerable.Range(1, 11).Select(i => new PoctMaterial($"Q{i}", false)).ToList();
        var first = new Conversation(Conversation.Commands(
            loadQCMaterialList: _ => Task.FromResult(PoctMaterialList.CreateQCList(lots, true)),
            loadTestMaterialList: _ => Task.FromResult(PoctMaterialList.CreateTestList(new[] { new PoctMaterial("R1", true) }, false))),
            Poct1A2Operation.SendMaterials, new GlobalState { NeedQCMaterialsList = true, NeedTestMaterialsList = true });
        var second = new Conversation(Conversation.Commands(
            loadTestMaterialList: _ => Task.FromResult(PoctMaterialList.CreateTestList(new[] { new PoctMaterial("R9", false) }, false))),
            Poct1A2Operation.SendMaterials, new GlobalState { NeedTestMaterialsList = true });

        // Calls alternate between the two conversations, which shows that each keeps its own place
        // in the sequence.
        var clear = await first.Next();
        // The clearing message is a MATL.R01 with no MAT elements. It comes first for the device
        // whose QC list was built with true.
        Assert.Equal(("MATL.R01", 0), (clear!.Name.LocalName, clear.Elements("MAT").Count()));
        var removed = await first.Ack();
        // R1, created with true, goes out as a delete, typed RGT as a test material.
        Assert.Equal(("D", "R1", "RGT"), (V(removed, "UPD.action_cd"), V(removed, "MAT.lot_number"), V(removed, "MAT.type")));
        var other = await second.Next();
        Assert.Equal(("I", "R9"), (V(other, "UPD.action_cd"), V(other, "MAT.lot_number")));
        var inserted = await first.Ack();
        // Next come the QC lots as inserts typed LQC, ten in the first message.
        Assert.Equal(("I", "LQC", 10), (V(inserted, "UPD.action_cd"), V(inserted, "MAT.type"), inserted!.Descendants("MAT").Count()));
        Assert.Equal("Q11", V(await first.Ack(), "MAT.lot_number"));
        Assert.Equal("MATL", V(await first.Ack(), "EOT.topic_cd"));
    }

    [Fact]
    public async Task LockAndUnlockAreSentWhenTheHostHasThem()
    {
        // Counts loader calls across both conversations, which share one commands object.
        var loads = 0;
        var commands = Conversation.Commands(
            loadLock: _ => { loads++; return Task.FromResult<PoctLock?>(new PoctLock()); },
            loadUnlock: _ => { loads++; return Task.FromResult<PoctUnlock?>(new PoctUnlock()); });
        var locking = new Conversation(commands, Poct1A2Operation.SendLock);
        var unlocking = new Conversation(commands, Poct1A2Operation.SendUnlock);

        var lockMessage = await locking.Next();
        Assert.Equal(("DTV.R01", "LOCK"), (lockMessage!.Name.LocalName, V(lockMessage, "DTV.command_cd")));
        // The device's ACK gets no reply and ends the topic.
        Assert.Null(await locking.Ack());
        Assert.Equal("UNLOCK", V(await unlocking.Next(), "DTV.command_cd"));
        Assert.Null(await unlocking.Ack());
        // Each of the two loaders ran exactly once.
        Assert.Equal(2, loads);
        Assert.Equal((Poct1A2Operation.Idle, Poct1A2Operation.Idle), (locking.Operation, unlocking.Operation));
    }

    [Fact]
    public async Task VendorDirectivesGoOutOneAfterTheOther()
    {
        // One QC lot with only a normal level, whose level code is written as N.
        var qc = new PoctSightQC { Name = "Ctl", LotNumber = "L1", ExpirationDate = new LocalDate(2025, 1, 31), NormalLevel = new PoctSightQCLevel { WbcReferenceValue = 7.5m } };
        var miraVo = new Conversation(Conversation.Commands(
            loadSightConfig: _ => Task.FromResult<PoctSightConfig?>(new PoctSightConfig { LogoutMin = "5", Language = "en", Units = "SI" }),
            loadSightQCs: _ => Task.FromResult<PoctSightQCs?>(new PoctSightQCs { QCs = new() { qc } })), Poct1A2Operation.SendVendorDirectives);

        var config = await miraVo.Next();
        Assert.Equal(("SET_CONFIGURATION", "5", "SI"), (V(config, "DTV.command_cd"), V(config, "CFG.logout_min"), V(config, "CFG.display_units_cd")));
        var qcs = await miraVo.Ack();
        Assert.Equal(("SET_QC_LOT", "2025-01-31", "N", "7.5"), (V(qcs, "DTV.command_cd"), V(qcs, "QC.expiration_date"), V(qcs, "LVL.level_cd"), V(qcs, "LVL.wbc_reference_value")));
        // There are two directives, configuration then QC lot. After the second ACK nothing more
        // is sent, the directive index is back at 0 and the operation is Idle.
        Assert.Null(await miraVo.Ack());
        Assert.Equal((0, Poct1A2Operation.Idle), (miraVo.State.CurrentDirectiveIndex, miraVo.Operation));

        // Only the Telrivel config loader is set, so this single directive goes out with its
        // settings packed as key=value text in the command parameter.
        var telrivel = new Conversation(Conversation.Commands(loadTelrivelConfig: _ => Task.FromResult<PoctTelrivelConfig?>(
            new PoctTelrivelConfig { DstEnabled = "1", DateFormat = "dd.MM.yyyy", TimeFormat = "HH:mm", RequireDblEntryManSimpleIdsEnabled = "0" })), Poct1A2Operation.SendVendorDirectives);
        var directive = await telrivel.Next();
        Assert.Contains("dateFormat=dd.MM.yyyy", directive!.Descendants("DTV.command_param").Single().Value);
        Assert.Null(await telrivel.Ack());
    }

    [Fact]
    public async Task MissingMessageEndsTheSessionAbnormally()
    {
        var device = new Conversation(Conversation.Commands(), Poct1A2Operation.SendTime);

        // A null message gets no reply and moves the conversation to AbnormalTermination.
        Assert.Null(await device.Receive(null));
        Assert.Same(Poct1A2Operation.AbnormalTermination, device.Operation);
        // The next turn sends END.R01 with reason ABN. Acknowledging it returns the conversation
        // to Idle.
        var end = await device.Next();
        Assert.Equal(("END.R01", "ABN"), (end!.Name.LocalName, V(end, "TRM.reason_cd")));
        Assert.Null(await device.Ack());
        Assert.Same(Poct1A2Operation.Idle, device.Operation);
    }
}
