/*
 * Builds a general clinical order command from a parsed OMG message. Each order group goes to the
 * order mapper, and the optional PID and NTE values are copied; only this direction is mapped.
 */
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Omg;
using Solrilor.Soldatia.Protocol.HL7.Messages;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Omg;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Omg;

internal sealed class GeneralClinicalOrderMapper : IMap<GeneralClinicalOrder, HL7OmgMessage>
{
    public static GeneralClinicalOrderMapper Instance => _lazy.Value;

    private static Lazy<GeneralClinicalOrderMapper> _lazy => new(() => new());

    private GeneralClinicalOrderMapper()
    {
    }

    public GeneralClinicalOrder Map(HL7OmgMessage target)
    {
        var command = new GeneralClinicalOrder(
                target.OmgOrders.ConvertAll(o => GeneralClinicalOrderOrderMapper.Instance.Map(o)))
        {
            PatientIdentification = target.PidSegment?.Value
        };

        // NTE segments with a null Value are dropped, so three segments with one empty value give
        // two notes; a missing NTE list leaves the notes null.
        command.NotesAndComments = target.NteSegments?
            .Where(nte => nte.Value is not null)
            .Select(nte => nte.Value!)
            .ToList();

        return command;
    }
}
