/*
 * Converts one ORM order, a common order segment plus optional details, between message helper and
 * model form, handing the details to GeneralOrderOrderDetailsMapper in both directions.
 */
using System;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Orm;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Orm;

internal class GeneralOrderOrderMapper : IMap<GeneralOrderOrder, OrmOrder>, IMap<OrmOrder, GeneralOrderOrder>
{
    private static readonly Lazy<GeneralOrderOrderMapper> _lazy = new(() => new GeneralOrderOrderMapper());

    public static GeneralOrderOrderMapper Instance => _lazy.Value;

    public GeneralOrderOrder Map(OrmOrder target)
    {
        // A null ORC value throws ArgumentException, while null OrderDetails come back as null
        // from the details mapper, so an order without details still maps.
        return new GeneralOrderOrder(target.CommonOrder.Value ?? throw new ArgumentException("Segment CommonOrder value cannot be null"), GeneralOrderOrderDetailsMapper.Instance.Map(target.OrderDetails));
    }

    public OrmOrder Map(GeneralOrderOrder target)
    {
        return new OrmOrder(new HL7OrcSegment(target.CommonOrder ?? throw new ArgumentException("Field CommonOrder value cannot be null")), GeneralOrderOrderDetailsMapper.Instance.Map(target.OrderDetails));
    }
}
