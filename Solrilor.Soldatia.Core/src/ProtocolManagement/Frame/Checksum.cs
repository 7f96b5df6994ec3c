using Solrilor.Soldatia.Core.Exceptions;

namespace Solrilor.Soldatia.Core.ProtocolManagement.Frame;

/// <summary>
/// Represents a checksum presents at bcc representation.
/// Can be removed from data interpretation using custom frame validation
/// </summary>
public class Checksum
{
    /// <param name="frame">Frame data from <see cref="CustomFrameValidation"/></param>
    public Checksum(in ReadOnlySpan<byte> frame)
    {
        // Drops 7 bytes of framing from the count. For a 10-byte frame this gives 3, and the slice
        // below takes bytes 1 to 5.
        var textLength = frame.Length - 7;//STX+ETX+2BCC = 4 + SOH+1(None) = 5
        // Starts after the first byte and takes textLength+2 bytes, which must end on ETB or
        // ETX.
        var checksumFramePart = frame.Slice(1, textLength+2);//ignore the first SOH.
        Value = CalculateChecksum(checksumFramePart);
        (Character1, Character2) = CalculateCharacterRepresentation(Value);
    }

    public readonly byte Value;

    /// <summary>
    /// The checksum value represents an Ascii code, this property has the ascii value of first char. 
    /// </summary>
    public readonly byte Character1;
    
    /// <summary>
    /// The checksum value represents an Ascii code, this property has the ascii value of second char. 
    /// </summary>
    public readonly byte Character2;

    private static byte CalculateChecksum(in ReadOnlySpan<byte> checksumFramePart)
    {
        // The slice must end with ETB (0x17) or ETX (0x03); otherwise this throws
        // ArgumentException.
        var targetByte = checksumFramePart[^1];
        if (targetByte != 0x17 && targetByte != 0x03)
        {
            ThrowHelper.ThrowArgumentException("Last character of the checksum data must be ETB or ETX",
                nameof(checksumFramePart));
        }

        uint sum = 0;

        foreach (var b in checksumFramePart)
        {
            // A uint sum cannot overflow for inputs under about 16 million bytes.
            sum += b;
        }

        // Modulo 256, for example a sum of 0x1A3 gives 0xA3.
        return (byte) (sum % 256);
    }

    private static (byte char1, byte char2) CalculateCharacterRepresentation(byte checksum)
    {
        // "X2" always yields two digits, so the single-character branch is not reached; 0xA3 gives
        // the characters 'A' and '3'.
        var hexChecksum = checksum.ToString("X2").ToUpper();
        if (hexChecksum.Length == 1)
        {
            return (0, Convert.ToByte(hexChecksum[0]));
        }

        return (Convert.ToByte(hexChecksum[0]), Convert.ToByte(hexChecksum[1]));
    }
}
