/*
 * Lists the device types, each tied through LinqToDB MapValue to the text stored in mapped columns
 * and returned by GetMapValue. Members carry no EnumMember attribute, so GetEnumByMember throws
 * for every input on this enum.
 */
using LinqToDB.Mapping;

namespace ELRETRA.DeviceCore;

public enum DeviceType
{
    [MapValue(Value = "Hemo Control")] HemoControl,
    [MapValue(Value = "Hemo Control DM")] HemoControlDM,
    [MapValue(Value = "Quo-Test")] QuoTest,
    [MapValue(Value = "Quo-Lab")] QuoLab,
    [MapValue(Value = "DiaSpect.Tm")] DiaSpect,
    /// <summary>
    /// This text differs from the previous member's text only by a space in place of a dot, so both
    /// strings must stay exact.
    /// </summary>
    [MapValue(Value = "DiaSpect Tm")] DiaSpectEnhanced,
    [MapValue(Value = "microINR Link")] MicroINRLink,
    [MapValue(Value = "microINR US")] MicroINRUS,
    [MapValue(Value = "Biosen C-Line")] BiosenCLine,
    [MapValue(Value = "MiraVo")] MiraVo,
    [MapValue(Value = "CompoLab TM")] Compolab,
    [MapValue(Value = "CompoLab TM Plus")] CompolabPlus,
    [MapValue(Value = "Consult Tm")] Consult,
    [MapValue(Value = "Hemo Vet")] HemoVet,
    [MapValue(Value = "Hemo Vet DM")] HemoVetDM,
    [MapValue(Value = "TELROZO Response")] TELROZOResponse,
    [MapValue(Value = "Telrivel")] Telrivel,
    [MapValue(Value = "pocH-100i")] PocH100i,
    [MapValue(Value = "Xprecia Prime")] XpreciaPrime,
    [MapValue(Value = "LIS")] Lis,
    [MapValue("HIS")] His,
}
