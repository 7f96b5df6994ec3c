/*
 * Holds an NMD application management message: a required header plus an optional list of clock
 * and statistics groups, which stays null unless initialized.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.General;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Nmd;

public class ApplicationManagementData
{
    public MessageHeader Header { get; }

    public List<ClockAndStatsWithNotesNmd>? ClockAndStatsWithNotesList { get; init; }

    public ApplicationManagementData(MessageHeader header)
    {
        Header = header;
    }
}
