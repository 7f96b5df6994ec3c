/*
 * Classifies what arrived from the device, either from a single control byte or from a parsed list
 * of records, and stores the result in the read-only Type field. The byte constructor maps the
 * link-control characters, and any other byte is treated as part of a message. The record-list
 * constructor decides whether the records form a complete message and, if so, which kind, based on
 * the header's special instruction.
 */
using Solrilor.Soldatia.Protocol.LIS2_A2.Records;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Messages;

using Records.ManufactureInfo;
using System.Linq;

public struct Lis2Message
{
    public readonly Lis2ReceivedType Type;

    public Lis2Message(Lis2ReceivedType type)
    {
        Type = type;
    }
    public Lis2Message(byte commandByte)
    {
        Type = ConvertType(commandByte);
    }

    public Lis2Message(List<Lis2Record> records)
    {
        Type = GetReceiveType(records);
    }

    /// <summary>
    /// Only ACK (0x06), NAK (0x15), EOT (0x04) and ENQ (0x05) are recognised; every other byte,
    /// including frame data, becomes PartOfMessage.
    /// </summary>
    private static Lis2ReceivedType ConvertType(byte commandByte)
    {
        return commandByte switch
        {
            (byte)'\x06' => Lis2ReceivedType.ACK,
            (byte)'\x15' => Lis2ReceivedType.NAK,
            (byte)'\x04' => Lis2ReceivedType.EOT,
            (byte)'\x05' => Lis2ReceivedType.ENQ,
            _ => Lis2ReceivedType.PartOfMessage
        };
    }
    /// <summary>
    /// A list counts as complete only when it begins with a header and ends with a terminator; a
    /// list with a header but no terminator yet is still PartOfMessage.
    /// </summary>
    private static Lis2ReceivedType GetReceiveType(List<Lis2Record> records)
    {
        if (records == null || records.Count == 0)
        {
            return Lis2ReceivedType.Unknown;
        }

        if (records.FirstOrDefault() is not Lis2Header header)
        {
            return Lis2ReceivedType.Unknown;
        }

        if (records.LastOrDefault() is Lis2Terminator)
        {
            // A null instruction does not match the empty-string arm, so it falls to PartOfMessage
            // rather than DeviceStatus.
            return header.SpecialInstruction switch
            {
                "DE" => Lis2ReceivedType.Events,
                "PO" => Lis2ReceivedType.Observations,
                "QO" => Lis2ReceivedType.Observations,
                "" => Lis2ReceivedType.DeviceStatus,
                _ => Lis2ReceivedType.PartOfMessage
            };
        }

        return Lis2ReceivedType.PartOfMessage;
    }
}
