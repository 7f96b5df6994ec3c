/*
 * Maps each DeviceType to the display name of the protocol it speaks, with several types sharing
 * one protocol.
 */
using ELRETRA.DeviceConnector.Core.Client;

namespace ELRETRA.DeviceConnector.Core.Utils;

public static class DeviceTypeExtension
{
    private const string HL7 = "HL7";
    private const string DIASPECT_ENHANCED = "Diaspect Enhanced";
    private const string LIS2_A2 = "LIS2A2";
    private const string BIOSEN = "Biosen C-Line";
    private const string DIASPECT = "Diaspect";
    private const string POCT1A2 = "POCT1A2";

    /// <summary>
    /// Types not listed, Telrivel among them, return an empty string.
    /// </summary>
    public static string GetProtocolName(this DeviceType deviceType)
    {
        return deviceType switch
        {
            DeviceType.DiaSpect or DeviceType.Compolab or DeviceType.Consult => DIASPECT,
            DeviceType.DiaSpectEnhanced or DeviceType.CompolabPlus => DIASPECT_ENHANCED,
            DeviceType.QuoTest or DeviceType.QuoLab or DeviceType.MiraVo => POCT1A2,
            DeviceType.BiosenCLine => BIOSEN,
            DeviceType.HemoControl or DeviceType.HemoControlDM => LIS2_A2,
            DeviceType.Lis or DeviceType.His => HL7,
            _ => string.Empty,
        };
    }
}
