using NodaTime;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.Telrivel;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageObjects.Telrivel;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Telrivel;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.StateManagement;

public static class TelrivelResponses
{
    /// <summary>
    /// A SET_CONFIGURATION directive whose parameter lists the four settings as
    /// "key=value" pairs joined by ';', under the configuration keys they come from.
    /// </summary>
    internal static DtvTelrivelR01 GetTelrivelDirective(PoctTelrivelConfig config, GlobalState state, ZonedDateTime currentDateTime)
    {
        return new DtvTelrivelR01
        {
            Hdr = new Hdr(currentDateTime, state.CurrentMessageNumber),
            Dtv = new DtvTelrivel
            {
                DtvCommandCd = new DtvCommandCd { V = "SET_CONFIGURATION" },
                DtvCommandParam = $"dstEnabled={config.DstEnabled};dateFormat={config.DateFormat};timeFormat={config.TimeFormat};" +
                                  $"requireDblEntryManSimpleIdsEnabled={config.RequireDblEntryManSimpleIdsEnabled}"
            }
        };
    }
}
