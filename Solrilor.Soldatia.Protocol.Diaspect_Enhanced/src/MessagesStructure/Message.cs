/*
 * Parses a fixed 16-byte frame into a typed message. Create picks the subclass from the first
 * byte's type code, then checks the frame's last byte against CountChecksum over the first fifteen
 * bytes. A frame of any other length gives the shared NoMessage instance.
 */
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure.Constants;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Exceptions;
using Solrilor.Soldatia.Protocol.Diaspect_Enhanced.Messages;

namespace Solrilor.Soldatia.Protocol.Diaspect_Enhanced.MessagesStructure;

internal abstract class Message
{
    private static readonly Message NoMessage = new Messages.NoMessage();

    public static Message Create(in ReadOnlySpan<byte> data)
    {
        if (data.IsEmpty || data.Length != 16) return NoMessage;

        try
        {
            // Only the high nibble of the first byte selects the type; the low nibble is ignored
            // here, and an unknown code still goes through the checksum check as NoMessage.
            var result = (RequestResponseId)(data[0] & 0b1111_0000) switch
            {
                RequestResponseId.NOOP => (Message)new Messages.Noop(),
                RequestResponseId.RSTCOM => new ResetCom(),
                RequestResponseId.CLRDAT => new ClearMemory(),
                RequestResponseId.EXT => new ExtensionHardwareReset(),
                RequestResponseId.LOOP => new LoopRequest(),
                RequestResponseId.GETCFG => new GetConfigResponse(in data),
                RequestResponseId.GETINF => new InfoResponse(in data),
                RequestResponseId.GETSEED => new SeedResponse(in data),
                RequestResponseId.SENDKEY => new KeyResponse(in data),
                RequestResponseId.CURDAT => new CurrentDataResponse(in data),
                RequestResponseId.MEMDAT => new MemoryDataResponse(in data),
                RequestResponseId.SETCFG => new SetConfigResponse(in data),
                RequestResponseId.ERROR => new Messages.Error(in data),
                _ => NoMessage
            };

            if (!result.ValidateChecksum(in data)) throw new ChecksumNotValidException();

            return result;
        }
        catch (MemoryCorruptedException)
        {
            // A MemoryCorruptedException raised while building or checking the message is reported
            // as the Error.MemoryUnavailable message instead of an exception.
            return Error.MemoryUnavailable;
        }
    }
    private bool ValidateChecksum(in ReadOnlySpan<byte> data)
    {
        if (data.IsEmpty) return true;
        // last byte is checksum
        var checksum = data[15];
        var computedChecksum = CountChecksum(data.ToArray());
        return computedChecksum == checksum;
    }

    /// <summary>
    /// Sums the first fifteen bytes, complements the sum and keeps the low byte: a sum of 0x134
    /// gives ~0x134 &amp; 0xFF = 0xCB.
    /// </summary>
    protected byte CountChecksum(byte[] data) => Convert.ToByte(~data[..^1].Aggregate(0, (a, b) => a + b) & 0xFF);
}
