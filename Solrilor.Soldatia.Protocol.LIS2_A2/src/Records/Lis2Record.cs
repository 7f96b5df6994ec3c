/*
 * Turns one raw frame into a typed record: the checksum is verified first, then the record-type
 * letter after STX and the frame number picks the parser, and M records branch again on a subtype
 * letter. A frame whose checksum fails becomes Lis2RecordInvalid instead of being parsed.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using Solrilor.Soldatia.Protocol.LIS2_A2.Records.ManufactureInfo;
using System;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records;

public class Lis2Record
{
    public static Lis2Record Create(in ReadOnlySpan<byte> frame)
    {
        var checkValues = new Checksum(frame);

        // Compared against the two bytes just before CR LF; on a mismatch no parser runs.
        if (!(checkValues.Character1 == frame[^4] && checkValues.Character2 == frame[^3])) return new Lis2RecordInvalid();

        var recordType = (char)frame[2];

        return recordType switch
        {
            'H' => new Lis2Header(frame),
            'P' => new Lis2Patient(frame),
            'O' => new Lis2Order(frame),
            'R' => new Lis2Result(frame),
            'L' => new Lis2Terminator(),
            'Q' => new Lis2Request(frame),
            'C' => new Lis2Comment(frame),
            'M' => GetManufactureInfoRecord(frame),
            _ => ThrowHelper.ThrowArgumentException<Lis2Record>($"Record type {recordType} is not valid")
        };
    }

    private static Lis2Record GetManufactureInfoRecord(in ReadOnlySpan<byte> frame)
    {
        // Byte 4 is the letter after 'M' and the '|' that follows it.
        var manufactureInfoType = (char)frame[4];
        return manufactureInfoType switch
        {
            'C' => new Lis2MiComment(frame),
            'A' => new Lis2MiDeviceCapabilities(frame),
            'F' => new Lis2MiDeviceConfiguration(frame),
            'E' => new Lis2MiDeviceEvent(frame),
            'S' => new Lis2MiDeviceStatus(frame),
            'D' => new Lis2MiDirective(frame),
            'O' => new Lis2MiOperator(frame),
            'Q' => new Lis2MiQcReagent(frame),
            'R' => new Lis2MiReagent(frame),
            'U' => new Lis2MiUpdate(frame),
            _ => ThrowHelper.ThrowArgumentException<Lis2Record>($"Record type {manufactureInfoType} is not valid")
        };
    }
}

/// <summary>
/// Carries no data; callers can detect a bad checksum by this type.
/// </summary>
public class Lis2RecordInvalid : Lis2Record
{
}
