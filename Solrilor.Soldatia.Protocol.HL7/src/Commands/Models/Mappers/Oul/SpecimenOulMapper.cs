/*
 * Converts one OUL specimen group between message helper and model form: the SPM specimen
 * information, its orders, and optional OBX results and SAC container entries. Orders go through
 * SpecimenOrderOulMapper in both directions, while results and containers are unwrapped from
 * segments or wrapped into them directly.
 */
using System;
using System.Linq;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;
using Solrilor.Soldatia.Protocol.HL7.Segments.Specimen;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oul;

internal class SpecimenOulMapper : IMap<SpecimenOul, OulSpecimen>, IMap<OulSpecimen, SpecimenOul>
{
    private static readonly Lazy<SpecimenOulMapper> _lazy = new(() => new SpecimenOulMapper());
    /// <summary>
    /// Cached when the type is initialized, so every specimen mapping uses the same order mapper
    /// instance.
    /// </summary>
    private static readonly SpecimenOrderOulMapper _specimenOrderMapper = SpecimenOrderOulMapper.Instance;

    public static SpecimenOulMapper Instance => _lazy.Value;

    public SpecimenOul Map(OulSpecimen target)
    {
        return new SpecimenOul(target.SpecimenInformation.Value,
            target.Orders.ConvertAll(o => _specimenOrderMapper.Map(o)))
        {
            // Orders are always converted, but these two lists stay null when they are absent
            // instead of becoming empty.
            ObservationResultForSpecimen = target.ObservationResultForSpecimen?.Select(o => o.Value).ToList(),
            ContainerInformation = target.ContainerInformation?.Select(c => c.Value).ToList()
        };
    }

    public OulSpecimen Map(SpecimenOul target)
    {
        return new OulSpecimen(new HL7SpmSegment(target.SpecimenInformation),
            target.Orders.ConvertAll(o => _specimenOrderMapper.Map(o)).ToList())
        {
            ObservationResultForSpecimen = target.ObservationResultForSpecimen?.ConvertAll(o => new HL7ObxSegment(o)),
            ContainerInformation = target.ContainerInformation?.ConvertAll(c => new HL7SacSegment(c))
        };
    }
}
