/*
 * Converts a common order (an ORC segment plus an optional document) between HL7 and model form,
 * both ways, and delegates the document to SpecimenOrderCommonOrderDocumentOulMapper.
 * SpecimenOrderOulMapper calls it for each order's CommonOrder, and null maps to null.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers.Oul;

using System;
using Solrilor.Soldatia.Protocol.HL7.Commands.Models.Oul;
using Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;
using Solrilor.Soldatia.Protocol.HL7.Segments.General;

internal class SpecimenOrderCommonOrderOulMapper :
    IMap<SpecimenOrderCommonOrderOul, OulSpecimenOrderCommonOrder>,
    IMap<OulSpecimenOrderCommonOrder, SpecimenOrderCommonOrderOul>
{
    static readonly Lazy<SpecimenOrderCommonOrderOulMapper> _lazy =
        new(() => new SpecimenOrderCommonOrderOulMapper());

    public static SpecimenOrderCommonOrderOulMapper Instance => _lazy.Value;

    /// <summary>
    /// Static field initializers run when the type is first used, so reaching Instance also builds
    /// the document mapper's singleton.
    /// </summary>
    static readonly SpecimenOrderCommonOrderDocumentOulMapper _specimenDocumentMapper =
        SpecimenOrderCommonOrderDocumentOulMapper.Instance;

    public SpecimenOrderCommonOrderOul? Map(OulSpecimenOrderCommonOrder? target)
    {
        if (target == null)
        {
            return null;
        }
        // ORC must be present. OrderDocument may be null, since the document mapper returns null
        // for a null input.
        return new SpecimenOrderCommonOrderOul(
            target.CommonOrder.Value)
        {
            OrderDocument = _specimenDocumentMapper.Map(target.OrderDocument)
        };
    }

    public OulSpecimenOrderCommonOrder? Map(SpecimenOrderCommonOrderOul target)
    {
        if (target == null)
        {
            return null;
        }
        return new OulSpecimenOrderCommonOrder(
            new HL7OrcSegment(target.CommonOrder))
        {
            OrderDocument = _specimenDocumentMapper.Map(target.OrderDocument)
        };
    }
}
