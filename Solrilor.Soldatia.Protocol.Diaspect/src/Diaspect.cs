/*
 * Turns each incoming Diaspect frame into a hemoglobin test result and saves it through the
 * injected commands. HandleMessage keeps only the counted bytes of the raw input, decodes them as
 * ASCII and splits them on commas. Fields 1 and 2 supply the values, and the clock is read once
 * per message. Frames with fewer than three fields are dropped, and nothing is written to the
 * message channel.
 */
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Frame;
using Solrilor.Soldatia.Core.ProtocolManagement.Output;
using Solrilor.Soldatia.Protocol.Diaspect.Commands;
using Solrilor.Soldatia.Protocol.Diaspect.Commands.Models;
using NodaTime;
using System;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace Solrilor.Soldatia.Protocol.Diaspect;

public class Diaspect : IProtocol
{
  private readonly DiaspectCommands _commands;
  public byte[] FrameStartMarker { get; } = new byte[] { 13, 13, 13, 13 };
  public byte[] FrameEndMarker { get; } = new byte[] { 10 };
  public CustomFrameValidation CustomFrameValidation => null!;
  public byte[] CommandBytes { get; } = Array.Empty<byte>();
  public string Name { get; } = "Diaspect";
  public ProtocolMessage Hello { get; } = new(default(ReadOnlyMemory<byte>));

  public Diaspect(DiaspectCommands commands) => _commands = commands;
  public async Task<ProtocolOutput> HandleMessage(ProtocolMessage message, ChannelWriter<ProtocolMessage> messagesWriter)
  {
    var countedData = GetOnlyCountedData(message.RawInput.Span);
    var fields = SplitFieldsByComma(countedData);
    if (fields.Length < 3)
      return ProtocolOutput.Empty;

    // A null clock delegate leaves the timestamp null instead of throwing.
    var localDateTime = _commands.LoadCurrentDateTime?.Invoke();

    var testResult = GetResult(fields[1], fields[2], localDateTime);
    await _commands.SaveResult.Run(testResult);

    return ProtocolOutput.Empty;
  }

  /// <summary>
  /// Keeps the first seven bytes as they are. After that, a byte from 1 to 7 is a count: that many
  /// following bytes are appended, and every other byte is dropped. For example, a trailing 02 'A'
  /// 'B' appends "AB". The returned array holds only the kept bytes.
  /// </summary>
  private byte[] GetOnlyCountedData(ReadOnlySpan<byte> span)
  {
    // Sized to the whole input, the largest possible output, and trimmed once the loop ends.
    var result = new byte[span.Length];
    var nextBufferStart = Math.Min(7, span.Length);

    span.Slice(0, nextBufferStart).CopyTo(result);

    for (var i = nextBufferStart; i < span.Length; i++)
    {
      var currentByte = span[i];
      if (currentByte != 0 && currentByte <= 7)
      {
        // Clamping stops a count near the end from reading past the input; the counted bytes are
        // then skipped so none of them is taken as a count.
        var payloadLength = Math.Min((int)currentByte, span.Length - i - 1);
        var payload = span.Slice(i + 1, payloadLength).ToArray();
        Array.Copy(payload, 0, result, nextBufferStart, payload.Length);
        i += currentByte;
        nextBufferStart += payloadLength;
      }
    }

    Array.Resize(ref result, nextBufferStart);
    return result;
  }

  private string[] SplitFieldsByComma(ReadOnlySpan<byte> span)
  {
    var countedData = System.Text.Encoding.ASCII.GetString(span);

    return countedData.Split(',');
  }

  private TestResult GetResult(string hemoglobinField, string mmolField, ZonedDateTime? localDateTime)
  {
    // One field yields both values through where the point goes: "01234" gives "123.4" with one
    // decimal and "1234" with none.
    var hemoglobinGdl = RemoveLeadingZeros(hemoglobinField, 1);
    var hemoglobinGl = RemoveLeadingZeros(hemoglobinField, 0);
    return new TestResult(RemoveLeadingZeros(mmolField, 1), hemoglobinGdl, hemoglobinGl, localDateTime);
  }

  private string? RemoveLeadingZeros(string value, int decimalPlaces)
  {
    // An empty field or "00000" counts as no value and yields null.
    if (string.IsNullOrEmpty(value) || value.Equals("00000"))
      return null;

    var insert = value.Insert(value.Length - decimalPlaces, ".").TrimStart('0');
    // A value below one, such as "00005" with one decimal, trims to ".5" and gets its zero back as
    // "0.5".
    if (insert.StartsWith('.'))
      insert = "0" + insert;

    // Removes the trailing point that is added when decimalPlaces is zero.
    return insert.TrimEnd('.');
  }
}
