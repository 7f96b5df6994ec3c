/*
 * Lists material groups that each carry identical EnumMember and MapValue text, so the string
 * GetEnumByMember parses is the same one LinqToDB stores and GetMapValue returns.
 */
using System.Runtime.Serialization;
using LinqToDB.Mapping;

namespace ELRETRA.DeviceCore.Materials.Shared;

public enum MaterialGroup
{
    /// <summary>
    /// The two family members join several DeviceType MapValue strings with " &amp; "; parsing
    /// needs the whole joined text, and a single device name throws.
    /// </summary>
    [EnumMember(Value = "Hemo Control & Hemo Control DM & Hemo Vet & Hemo Vet DM")][MapValue(Value = "Hemo Control & Hemo Control DM & Hemo Vet & Hemo Vet DM")] HemoControlFamily,
    [EnumMember(Value = "DiaSpect.Tm & DiaSpect Tm & CompoLab TM & CompoLab TM Plus & Consult Tm")][MapValue(Value = "DiaSpect.Tm & DiaSpect Tm & CompoLab TM & CompoLab TM Plus & Consult Tm")] DiaSpectFamily,
    [EnumMember(Value = "Quo-Test")][MapValue(Value = "Quo-Test")] QuoTest,
    [EnumMember(Value = "Quo-Lab")][MapValue(Value = "Quo-Lab")] QuoLab,
    [EnumMember(Value = "microINR Link")][MapValue(Value = "microINR Link")] MicroINRLink,
    [EnumMember(Value = "microINR US")][MapValue(Value = "microINR US")] MicroINRUS,
    [EnumMember(Value = "Biosen C-Line")][MapValue(Value = "Biosen C-Line")] BiosenCLine,
    [EnumMember(Value = "MiraVo")][MapValue(Value = "MiraVo")] MiraVo,
    [EnumMember(Value = "TELROZO Response")][MapValue(Value = "TELROZO Response")] TELROZOResponse,
    [EnumMember(Value = "Telrivel")][MapValue(Value = "Telrivel")] Telrivel,
    [EnumMember(Value = "pocH-100i")][MapValue(Value = "pocH-100i")] PocH100i,
    [EnumMember(Value = "Xprecia Prime")][MapValue(Value = "Xprecia Prime")] XpreciaPrime,
}
