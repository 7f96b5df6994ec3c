/*
 * Checks the POCT1-A2 serializer on sample device messages. Read turns markup into a typed message
 * with a validation result, and Write turns it back into markup. Helper collections pull patient
 * and QC observations out of messages that have been read. The samples share one header and are
 * built by interpolation, so a change to Hdr or Limits reaches every sample. The round-trip theory
 * compares trees, the facts read single fields, and the last theory feeds broken input and checks
 * the error code and note.
 */
using System.Xml.Linq;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageValidation;
using Xunit;

namespace Poct.Tests;

public class MessageTests
{
    /// <summary>
    /// Shared header spliced into every sample. Validation reads its version id: the last theory
    /// shows POCT02 in this place being rejected.
    /// </summary>
    private const string Hdr = """<HDR><HDR.control_id V="0012" /><HDR.version_id V="POCT01" /><HDR.creation_dttm V="2024-03-05T14:07:09+01:00" /></HDR>""";

    /// <summary>
    /// Counts of 3 new observations and 0 new events give HasNewObservations true and HasNewEvents
    /// false, and condition L reads as Locked.
    /// </summary>
    private const string Dst = $"""
        <DST.R01>{Hdr}<DST>
          <DST.status_dttm V="2024-03-05T14:07:00+01:00" /><DST.new_observations_qty V="3" />
          <DST.new_events_qty V="0" /><DST.condition_cd V="L" />
          <DST.operators_update_dttm V="2024-03-01T08:00:00+01:00" />
        </DST></DST.R01>
        """;

    /// <summary>
    /// Each bracketed pair splits at the semicolon. [4.0;5.5] gives normal limits 4.0 and 5.5, and
    /// [2;9.75] gives critical limits 2 and 9.75, all as decimals.
    /// </summary>
    private const string Limits = """<OBS.normal_lo-hi_limit V="[4.0;5.5]" U="%" /><OBS.critical_lo-hi_limit V="[2;9.75]" U="%" />""";

    /// <summary>
    /// The NTE sits inside OBS, so its text lands in that value's Comments. Reason EDT reads as
    /// Edited, and sequence 41 stays a string.
    /// </summary>
    private const string ObsPatient = $"""
        <OBS.R01>{Hdr}<SVC>
          <SVC.role_cd V="OBS" /><SVC.observation_dttm V="2024-03-05T13:50:00+01:00" /><SVC.status_cd V="NRM" />
          <SVC.sequence_nbr V="41" /><SVC.reason_cd V="EDT" />
          <PT><PT.patient_id V="P-7" /><PT.name V="Ann Lee Smith"><FAM V="Smith" /><GIV V="Ann" /><MID V="Lee" /></PT.name>
            <PT.birth_date V="1980-02-03" />
            <OBS><OBS.observation_id V="HBA1C" DN="HBA1C" /><OBS.value V="5.2" U="%" /><OBS.method_cd V="M" />{Limits}
              <NTE><NTE.text V="fasting" /></NTE></OBS>
          </PT>
          <OPR><OPR.operator_id V="OP1" /></OPR>
          <RGT><RGT.name V="Cartridge" /><RGT.lot_number V="L42" /><RGT.expiration_date V="2025-01-31T00:00:00+00:00" /></RGT>
        </SVC></OBS.R01>
        """;

    /// <summary>
    /// Role LQC reads as LiquidQC, and CTC supplies the control lot and level. This NTE is at SVC
    /// level, so it becomes the QC observation's own Comments rather than a value's.
    /// </summary>
    private const string ObsQc = $"""
        <OBS.R02>{Hdr}<SVC>
          <SVC.role_cd V="LQC" /><SVC.observation_dttm V="2024-03-05T13:55:00+01:00" />
          <CTC><CTC.name V="Control" /><CTC.lot_number V="C9" /><CTC.level_cd V="H" />
            <OBS><OBS.observation_id V="HBA1C" /><OBS.value V="9.1" U="%" /><OBS.method_cd V="M" />{Limits}</OBS>
          </CTC>
          <NTE><NTE.text V="after cleaning" /></NTE>
        </SVC></OBS.R02>
        """;

    /// <summary>
    /// Two events, the second with an operator. Both carry event_dttm, and the EVS case in the last
    /// theory shows that validation requires it.
    /// </summary>
    private const string Evs = $"""
        <EVS.R01>{Hdr}
          <EVT><EVT.description V="Low battery" /><EVT.event_dttm V="2024-03-05T12:00:00+01:00" /><EVT.severity_cd V="W" /></EVT>
          <EVT><EVT.description V="Lid open" /><EVT.event_dttm V="2024-03-05T12:01:00+01:00" /><EVT.severity_cd V="E" />
            <OPR><OPR.operator_id V="OP1" /></OPR></EVT>
        </EVS.R01>
        """;

    /// <summary>
    /// Indentation in the raw strings does not matter: XElement.Parse without options drops
    /// whitespace-only text, so DeepEquals compares only elements, attributes and values.
    /// </summary>
    [Theory]
    [InlineData(Dst, typeof(DstR01))]
    [InlineData(ObsPatient, typeof(ObsR01))]
    [InlineData(ObsQc, typeof(ObsR02))]
    [InlineData(Evs, typeof(EvsR01))]
    public void DeviceMessagesAreReadValidatedAndWrittenBackUnchanged(string markup, Type type)
    {
        var message = Poct1A2MessageSerializer.Read(markup);

        Assert.IsType(type, message);
        // On failure, the assertion message shows the error note (Item2), so the offending field
        // is visible.
        Assert.False(message.ValidationResult!.Failed, message.ValidationResult.Error.Item2);
        // MessageMarkup holds the root element's local name, for example DST.R01.
        Assert.Equal(XElement.Parse(markup).Name.LocalName, message.MessageMarkup);
        var written = Poct1A2MessageSerializer.Write(message);
        Assert.StartsWith("""<?xml version="1.0" encoding="utf-8"?>""", written);
        // The samples declare no namespace; a default xmlns would put every written element in a
        // namespace and break the tree comparison below.
        Assert.DoesNotContain("xmlns", written);
        // The written markup is passed as the failure message, so a mismatch shows what was
        // produced.
        Assert.True(XNode.DeepEquals(XElement.Parse(markup), XElement.Parse(written)), written);
    }

    [Fact]
    public void DeviceStatusGivesItsCountsAndCondition()
    {
        var dst = (DstR01)Poct1A2MessageSerializer.Read(Dst);

        Assert.True(dst.HasNewObservations);
        Assert.False(dst.HasNewEvents);
        // DstConditionCd wraps the raw code, and its Condition maps L to Locked.
        Assert.Equal(PoctDeviceStatusCondition.Locked, dst.Dst!.DstConditionCd.Condition);
    }

    [Fact]
    public void PatientObservationsCarryNamesLimitsAndService()
    {
        // Assert.Single requires exactly one patient observation for the sample's single SVC.
        var observation = Assert.Single(PoctObservationCollection.GetPatientObservations((ObsR01)Poct1A2MessageSerializer.Read(ObsPatient)));

        Assert.Equal(PoctObservationServiceReason.Edited, observation.ServiceReason);
        Assert.Equal("41", observation.Sequence);
        Assert.Equal(new NodaTime.LocalDate(1980, 2, 3), observation.Patient!.BirthDate);
        Assert.Equal("OP1", observation.Operator!.Id);
        Assert.Equal("L42", observation.Reagent!.LotNumber);
        var value = Assert.Single(observation.Observations!);
        // ObservationIdDN comes from the DN attribute; Value and Unit come from OBS.value's V and
        // U attributes.
        Assert.Equal(("HBA1C", "5.2", "%"), (value.ObservationIdDN, value.Value, value.Unit));
        Assert.Equal(new[] { "fasting" }, value.Comments);
    }

    [Fact]
    public void QcObservationsCarryControlAndLimits()
    {
        var qc = Assert.Single(PoctObservationCollection.GetNonPatientObservations((ObsR02)Poct1A2MessageSerializer.Read(ObsQc)));

        Assert.Equal(PoctObservationServiceRole.LiquidQC, qc.ServiceRole);
        Assert.Equal(("C9", "H"), (qc.ControlLotNumber, qc.ControlLevel));
        Assert.Equal(new[] { "after cleaning" }, qc.Comments);
        var value = Assert.Single(qc.Observations);
        // These are the limits parsed from the shared Limits constant, so this assertion changes
        // whenever that constant does.
        Assert.Equal((4.0m, 5.5m, 2m, 9.75m), (value.NormalLowLimit, value.NormalHighLimit, value.CriticalLowLimit, value.CriticalHighLimit));
    }

    /// <summary>
    /// Each case breaks one thing: a DST.R01 with no DST element, an EVT without its time, an
    /// unsupported version, an unknown root name, and markup that is not well formed.
    /// </summary>
    [Theory]
    [InlineData("<DST.R01>" + Hdr + "</DST.R01>", PoctErrorAcknowledgementDetail.RequiredFieldMissing, "DST")]
    [InlineData("<EVS.R01>" + Hdr + """<EVT><EVT.description V="x" /><EVT.severity_cd V="W" /></EVT></EVS.R01>""", PoctErrorAcknowledgementDetail.RequiredFieldMissing, "EVT.event_dttm")]
    [InlineData("""<KPA.R01><HDR><HDR.control_id V="1" /><HDR.version_id V="POCT02" /><HDR.creation_dttm V="2024-03-05T14:07:09+01:00" /></HDR></KPA.R01>""", PoctErrorAcknowledgementDetail.UnsuportedVersionId, "POCT02")]
    [InlineData("<XYZ.R01>" + Hdr + "</XYZ.R01>", PoctErrorAcknowledgementDetail.ObjectSequenceError, "XYZ.R01")]
    [InlineData("<DST.R01><HDR>", PoctErrorAcknowledgementDetail.DataTypeError, "")]
    public void InvalidMessagesGiveTheirErrorCode(string markup, PoctErrorAcknowledgementDetail code, string note)
    {
        // Read does not throw on broken input; the problem is reported through ValidationResult.
        var message = Poct1A2MessageSerializer.Read(markup);

        Assert.True(message.ValidationResult!.Failed);
        Assert.Equal(code, message.ValidationResult.Error.Item1);
        // The malformed case's note is empty, and Contains with an empty string passes for any
        // text, so only the error code is checked there.
        Assert.Contains(note, message.ValidationResult.Error.Item2);
    }
}
