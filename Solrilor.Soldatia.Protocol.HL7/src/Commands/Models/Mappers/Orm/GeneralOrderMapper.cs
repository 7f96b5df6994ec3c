/*
 * Builds a GeneralOrder model from an ORM message; this class implements only that direction.
 * Patient, visit, insurance and notes are optional, while each order is converted by
 * GeneralOrderOrderMapper.
 */
using System;
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;
using Solrilor.Soldatia.Protocol.HL7.Messages;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Orm;

internal class GeneralOrderMapper : IMap<GeneralOrder, HL7OrmMessage>
{
    private static readonly Lazy<GeneralOrderMapper> _lazy = new(() => new GeneralOrderMapper());

    public static GeneralOrderMapper Instance => _lazy.Value;

    public GeneralOrder Map(HL7OrmMessage target)
    {
        var patient = target.PidSegment?.Value;
        var patientVisit = target.Pv1Segment?.Value;
        // A missing IN1 list gives null, and segments whose Value is null are dropped, so three
        // segments with one empty value yield two entries.
        var insurance = target.In1Segments?.Where(x => x.Value != null).Select(insurances => insurances.Value).ToList();
        var notes = target.NteSegments?.Where(x => x.Value != null).Select(x => x.Value).ToList();

        return new GeneralOrder(patient, patientVisit, insurance, notes,
            target.GeneralOrderOrders.ConvertAll(order => GeneralOrderOrderMapper.Instance.Map(order)));
    }
}
