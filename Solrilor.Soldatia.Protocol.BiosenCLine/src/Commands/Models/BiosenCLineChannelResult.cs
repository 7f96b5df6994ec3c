using Solrilor.Soldatia.Protocol.BiosenCLine.FrameStructure.Constants;

namespace Solrilor.Soldatia.Protocol.BiosenCLine.Commands.Models;

/// <summary>
/// Result of one measuring channel, as the device sent it.
/// </summary>
public class BiosenCLineChannelResult
{
    public BiosenCLineChannelResult(string methodNumber, string result, string unit, ResultFlag flag)
    {
        MethodNumber = methodNumber;
        Result = result;
        Unit = unit;
        Flag = flag;
    }

    /// <summary>
    /// 100/101 glucose, 200/201 lactate (whole blood / plasma).
    /// </summary>
    public string MethodNumber { get; }
    public string Result { get; }
    public string Unit { get; }
    public ResultFlag Flag { get; }
}
