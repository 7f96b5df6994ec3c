/*
 * Bundles the callbacks an ASTM device session uses: a save command bound to one device id that
 * forwards received observations to the supplied SaveObservations delegate, and a timezone loader
 * passed through unchanged. AstmCommandDefinitions declares the two delegate shapes that callers
 * implement.
 */
using Solrilor.Soldatia.Core.ProtocolManagement;
using Solrilor.Soldatia.Core.ProtocolManagement.Command;

using Solrilor.Soldatia.Protocol.ASTM.Commands.Models.Observations;

using NodaTime;

namespace Solrilor.Soldatia.Protocol.ASTM.Commands
{
    public class AstmCommands
    {
        public SaveCommand<AstmObservations> SaveObservations { get; }

        public AstmCommandDefinitions.LoadTimezone LoadTimezone { get; }

        public AstmCommands(
            int deviceId,
            AstmCommandDefinitions.SaveObservations saveResults,
            AstmCommandDefinitions.LoadTimezone loadTimezone)
        {
            // The lambda forwards the device id it is called with, not the captured constructor
            // argument.
            SaveObservations = new(
                deviceId,
                (devId, results) => saveResults.Invoke(devId, results));

            LoadTimezone = loadTimezone;
        }
    }

    public static class AstmCommandDefinitions
    {
        /// <summary>
        /// Load timezone definition
        /// </summary>
        public delegate DateTimeZone LoadTimezone();

        /// <summary>
        /// Save observations definition
        /// </summary>
        public delegate Task SaveObservations(int deviceId, AstmObservations results);
    }
}
