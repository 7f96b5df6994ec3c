namespace Solrilor.Soldatia.Protocol.MicroINR.Commands.InternalConstants;

/// <summary>
/// Byte-sized so each member maps to a single byte value.
/// </summary>
internal enum SampleType : byte
{
    Blood = 0xB0,
    Plasma = 0xB1,
    Other = 0xB2,
    // Test kind byte of the BLE meter's second characteristic (codes assumed; not in the sources).
    PatientTest = 0x00,
    QcTest = 0x01
}
