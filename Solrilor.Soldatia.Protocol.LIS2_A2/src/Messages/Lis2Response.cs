/*
 * Builds the outgoing frames of a reply to the device, storing one byte array per frame in Records
 * in send order. The list-update constructors emit a timestamped header, an update record naming
 * the list, one record per item and a terminator. The Lis2ResponseTypes constructor emits fixed
 * three-frame exchanges. Every frame passes through GetFrame, which wraps the text in framing
 * bytes and a checksum. GetFrameNumber advances the frame counter modulo 8 across the items.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Messages;

using NodaTime;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class Lis2Response
{
    /// <summary>
    /// Stays empty when a constructor returns early or the response type has no matching case, so
    /// callers get zero frames instead of null.
    /// </summary>
    public List<byte[]> Records { get; } = new List<byte[]>();


    public Lis2Response(UpdateComments? comments, ZonedDateTime currentDate)
    {
        // A null argument or NeedUpdate false returns before any frame is built.
        if (comments is not { NeedUpdate: true })
        {
            return;
        }

        // Frames 1 and 2 are fixed: a header carrying the local wall-clock time as yyyyMMddHHmmss
        // in invariant culture, then an update record whose list code is CL here.
        var frames = new List<byte[]>
        {
            this.GetFrame(1,
                $"H|\\^&||||||||||||{currentDate.LocalDateTime.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)}|"),
            this.GetFrame(2, "M|U|1|CL|S")
        };

        // Starts at 2 to match the last fixed frame; each item advances it before use, so with two
        // comments the items go in frames 3 and 4 and the terminator in 5.
        var framenumber = 2;
        // Item sequence numbers count from 1 and never wrap, unlike the frame number.
        var sequenceNumber = 1;
        foreach (var comment in comments.Comments)
        {
            framenumber = GetFrameNumber(framenumber);
            var frame = this.GetFrame(framenumber, $"M|C|{sequenceNumber}|||{comment}");
            sequenceNumber++;
            frames.Add(frame);
        }
        // With an empty list the terminator takes frame 3, directly after the two fixed frames.
        framenumber = GetFrameNumber(framenumber);
        var termFrame = this.GetTerminatorFrame(framenumber);
        frames.Add(termFrame);

        this.Records = frames;
    }

    /// <summary>
    /// Same layout as the comment list, with list code PL and one P record per patient holding its
    /// Pid and Name.
    /// </summary>
    public Lis2Response(UpdatePatients? patients, ZonedDateTime currentDate)
    {
        if (patients is not { NeedUpdate: true })
        {
            return;
        }

        var frames = new List<byte[]>
        {
            this.GetFrame(1,
                $"H|\\^&||||||||||||{currentDate.LocalDateTime.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)}|"),
            this.GetFrame(2, "M|U|1|PL|S")
        };

        var framenumber = 2;
        var sequenceNumber = 1;
        foreach (var patient in patients.Patients)
        {
            framenumber = GetFrameNumber(framenumber);
            var frame = this.GetFrame(framenumber, $"P|{sequenceNumber}||{patient.Pid}||{patient.Name}");
            sequenceNumber++;
            frames.Add(frame);
        }
        framenumber = GetFrameNumber(framenumber);
        var termFrame = this.GetTerminatorFrame(framenumber);
        frames.Add(termFrame);

        this.Records = frames;
    }

    /// <summary>
    /// List code QL; each record carries lot, expiration as yyyyMMdd, level code, the range written
    /// as low^high, and the unit.
    /// </summary>
    public Lis2Response(UpdateQCReagents? qcReagents, ZonedDateTime currentDate)
    {
        if (qcReagents is not { NeedUpdate: true })
        {
            return;
        }

        var frames = new List<byte[]>
        {
            this.GetFrame(1,
                $"H|\\^&||||||||||||{currentDate.LocalDateTime.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)}|"),
            this.GetFrame(2, "M|U|1|QL|S")
        };

        var framenumber = 2;
        var sequenceNumber = 1;
        foreach (var qcReagent in qcReagents.QCReagents)
        {
            framenumber = GetFrameNumber(framenumber);
            var frame = this.GetFrame(framenumber,
                $"M|Q|{sequenceNumber}||{qcReagent.LotNumber}|{qcReagent.ExpirationDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture)}|{qcReagent.LevelCode}||{qcReagent.LowRange}^{qcReagent.HighRange}|{qcReagent.Unit}");
            sequenceNumber++;
            frames.Add(frame);
        }
        framenumber = GetFrameNumber(framenumber);
        var termFrame = this.GetTerminatorFrame(framenumber);
        frames.Add(termFrame);

        this.Records = frames;
    }

    /// <summary>
    /// List code RL; each record carries only lot number and expiration date as yyyyMMdd.
    /// </summary>
    public Lis2Response(UpdateReagents? reagents, ZonedDateTime currentDate)
    {
        if (reagents is not { NeedUpdate: true })
        {
            return;
        }

        var frames = new List<byte[]>
        {
            this.GetFrame(1,
                $"H|\\^&||||||||||||{currentDate.LocalDateTime.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)}|"),
            this.GetFrame(2, "M|U|1|RL|S")
        };

        var framenumber = 2;
        var sequenceNumber = 1;
        foreach (var reagent in reagents.Reagents)
        {
            framenumber= GetFrameNumber(framenumber);
            var frame = this.GetFrame(framenumber,
                $"M|R|{sequenceNumber}||{reagent.LotNumber}|{reagent.ExpirationDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture)}");
            sequenceNumber++;
            frames.Add(frame);
        }
        framenumber = GetFrameNumber(framenumber);
        var termFrame = this.GetTerminatorFrame(framenumber);
        frames.Add(termFrame);

        this.Records = frames;
    }

    /// <summary>
    /// List code DC; each key/value pair of Configs becomes an M|F record.
    /// </summary>
    public Lis2Response(DeviceConfiguration? deviceConfigs, ZonedDateTime currentDate)
    {
        if (deviceConfigs is not { NeedUpdate: true })
        {
            return;
        }

        var frames = new List<byte[]>
        {
            this.GetFrame(1,
                $"H|\\^&||||||||||||{currentDate.LocalDateTime.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)}|"),
            this.GetFrame(2, "M|U|1|DC|S")
        };

        var framenumber = 2;
        var sequenceNumber = 1;
        foreach (var config in deviceConfigs.Configs)
        {
            framenumber = GetFrameNumber(framenumber);
            var frame = this.GetFrame(framenumber, $"M|F|{sequenceNumber}|{config.Key}|{config.Value}");
            sequenceNumber++;
            frames.Add(frame);
        }
        framenumber = GetFrameNumber(framenumber);
        var termFrame = this.GetTerminatorFrame(framenumber);
        frames.Add(termFrame);

        this.Records = frames;
    }

    /// <summary>
    /// List code OL; the counters are declared before the frames here, but numbering matches the
    /// other lists.
    /// </summary>
    public Lis2Response(UpdateOperators? operators, ZonedDateTime currentDate)
    {
        if (operators is not { NeedUpdate: true })
        {
            return;
        }

        var framenumber = 2;
        var sequenceNumber = 1;
        var frames = new List<byte[]>
        {
            this.GetFrame(1,
                $"H|\\^&||||||||||||{currentDate.LocalDateTime.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)}|"),
            this.GetFrame(2, "M|U|1|OL|S")
        };

        foreach (var ope in operators.Operators)
        {
            framenumber = GetFrameNumber(framenumber);
            var frame = this.GetFrame(framenumber,
                $"M|O|{sequenceNumber}|{ope.Id}|{ope.Name}||||{ope.ExpirationDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture)}");
            sequenceNumber++;
            frames.Add(frame);
        }

        framenumber = GetFrameNumber(framenumber);
        var termFrame = this.GetTerminatorFrame(framenumber);
        frames.Add(termFrame);

        this.Records = frames;
    }

    /// <summary>
    /// Enum values without a case below leave Records empty.
    /// </summary>
    public Lis2Response(Lis2ResponseTypes response, ZonedDateTime currentDate)
    {
        switch (response)
        {
            case Lis2ResponseTypes.Requesting_Observation:
                Records = GetRequestingObservation();
                break;
            case Lis2ResponseTypes.Requesting_Events:
                Records = GetRequestingEvents();
                break;
            case Lis2ResponseTypes.End_Conversation:
                Records = GetEndConversation(currentDate);
                break;
            case Lis2ResponseTypes.SetTime_Directive:
                Records = GetSetTimeDirectiveEvents(currentDate);
                break;
        }
    }


    /// <summary>
    /// Each fixed exchange is a single short message, so its frames are always numbered 1, 2 and 3.
    /// </summary>
    private List<byte[]> GetRequestingObservation()
    {
        var header = this.GetFrame(1, @"H|\^&");
        var request = this.GetFrame(2, "Q||||||||||||N");
        var terminator = this.GetTerminatorFrame(3);
        return new List<byte[]> { header, request, terminator };
    }

    private List<byte[]> GetRequestingEvents()
    {
        // Same three-frame shape as the observation request, but the header carries QDE and the
        // query ends in F instead of N.
        var header = this.GetFrame(1, @"H|\^&|||||||||QDE");
        var request = this.GetFrame(2, "Q||||||||||||F");
        var terminator = this.GetTerminatorFrame(3);
        return new List<byte[]> { header, request, terminator };
    }

    private List<byte[]> GetSetTimeDirectiveEvents(ZonedDateTime currentDate)
    {
        var header = this.GetFrame(1, @"H|\^&");
        // Sends the current local time as yyyyMMddHHmmss in a SetTime directive.
        var request = this.GetFrame(2, "M|D|1|SetTime|" + currentDate.LocalDateTime.ToString("yyyyMMddHHmmss",CultureInfo.InvariantCulture));
        var terminator = this.GetTerminatorFrame(3);
        return new List<byte[]> { header, request, terminator };
    }

    private List<byte[]> GetEndConversation(ZonedDateTime currentDate)
    {
        var header = this.GetFrame(1, @"H|\^&");
        // Same as the SetTime directive but with End, carrying the current time.
        var request = this.GetFrame(2, "M|D|1|End|" + currentDate.LocalDateTime.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
        var terminator = this.GetTerminatorFrame(3);
        return new List<byte[]> { header, request, terminator };
    }

    /// <summary>
    /// Layout: STX, frame digit, text, ETX, two checksum characters, CR, LF.
    /// </summary>
    private byte[] GetFrame(int frameNumber, string text)
    {
        // Sized by UTF-8 byte count rather than character count, so non-ASCII text still fits the
        // buffer.
        var length = Encoding.UTF8.GetByteCount(text);
        // Adds seven framing bytes; for the text L|1|N (5 bytes) the frame is 12 bytes, with ETX
        // at 7, checksum at 8 and 9, CR at 10 and LF at 11.
        var frame = new byte[length + 7];
        var validTextArea = frame.AsSpan(2, length);
        //<STX>
        frame[0] = 0x02;
        //Frame Number
        frame[1] = this.GetAsciiFrameNumber(frameNumber);
        //<ETX>
        frame[length + 2] = 0x03;
        //<CR>
        frame[length + 5] = 0x0D;
        //<LF>
        frame[length + 6] = 0x0A;
        // The text must be written before Checksum is built, since Checksum is handed the whole
        // frame.
        Encoding.UTF8.GetBytes(text, validTextArea);
        ReadOnlySpan<byte> frameSpan = frame;
        var checksum = new Checksum(ref frameSpan);
        frame[length + 3] = checksum.Character1;
        frame[length + 4] = checksum.Character2;
        return frame;

    }

    /// <summary>
    /// Every message built here closes with this same L|1|N record.
    /// </summary>
    private byte[] GetTerminatorFrame(int frameNumber)
    {
        return this.GetFrame(frameNumber, "L|1|N");
    }

    /// <summary>
    /// Turns the counter into an ASCII digit '0' to '7': 3 becomes '3' and 8 becomes '0'.
    /// </summary>
    private byte GetAsciiFrameNumber(int frameNumber)
    {
        return (byte)(frameNumber % 8 + 48);
    }

    /// <summary>
    /// Returns the next frame number based on the current position
    /// </summary>
    /// <param name="position">the number of the current frame</param>
    /// <returns></returns>
    private int GetFrameNumber(int position)
    {
        // Wraps after 7 back to 0, so a long list runs 6, 7, 0, 1 and so on.
        return (position + 1) % 8;
    }
}
