/*
 * Splits one specimen group of an OUL message into the SPM segment, specimen-level OBX results,
 * SAC container segments and a list of orders. An OBR opens an order buffer that collects the
 * following segments until the next OBR, a SAC or the end of input. Each closed buffer becomes an
 * OulSpecimenOrder. GetStringFrames writes everything back in a fixed order.
 */
using Solrilor.Soldatia.Core.Exceptions;
using Solrilor.Soldatia.Protocol.HL7.Segments;
using Solrilor.Soldatia.Protocol.HL7.Segments.Specimen;
using System.Text;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Oul;

internal class OulSpecimen
{
    public HL7SpmSegment SpecimenInformation { get; }

    public List<HL7ObxSegment>?     ObservationResultForSpecimen { get; init; }
    public List<HL7SacSegment>?     ContainerInformation         { get; init; }
    public List<OulSpecimenOrder>   Orders                       { get; }

    public OulSpecimen(HL7SpmSegment specimenInformation, IEnumerable<OulSpecimenOrder> orders)
    {
        SpecimenInformation = specimenInformation;
        Orders = orders.ToList();
    }

    public OulSpecimen(List<byte[]> segments)
    {
        var orderSegments = new List<byte[]>();

        var orderOpen = false;

        foreach (byte[] segment in segments)
        {
            switch (HL7Segment.Create(segment))
            {
                case HL7SpmSegment spm:
                    SpecimenInformation = spm;
                    break;
                case HL7ObxSegment obx:
                    // Inside an open order, an OBX belongs to that order. Only an OBX seen outside
                    // one is specimen-level.
                    if (orderOpen)
                    {
                        orderSegments.Add(segment);
                        break;
                    }
                    
                    (ObservationResultForSpecimen ??= new ()).Add(obx);
                    break;
                case HL7SacSegment sac:
                    // A SAC closes the open order before it is stored, so OBX segments after a SAC
                    // count as specimen-level again.
                    if (orderOpen)
                    {
                        (Orders ??= new ()).Add(new OulSpecimenOrder(orderSegments));
                        orderSegments.Clear();
                        orderOpen = false;
                    }
                    
                    (ContainerInformation ??= new ()).Add(sac);
                    break;
                case HL7ObrSegment:
                    // A new OBR closes the previous order. When no order is open the buffer is not
                    // cleared, so segments seen earlier stay in it: for SPM, ORC, OBR, OBX the
                    // first order receives ORC, OBR and OBX.
                    if (orderOpen)
                    {
                        (Orders ??= new ()).Add(new OulSpecimenOrder(orderSegments));
                        orderSegments.Clear();
                    }
                    
                    orderOpen = true;
                    orderSegments.Add(segment); 
                    break;
                default:
                    orderSegments.Add(segment);
                    break;
            }
        }

        // An order still open at the end of input is closed here.
        if (orderOpen)
        {
            (Orders ??= new()).Add(new OulSpecimenOrder(orderSegments));
        }
        if (SpecimenInformation == null)
            ThrowHelper.ThrowArgumentException("SpecimenInformation cannot be null");
    }

    /// <summary>
    /// Writes SPM, specimen OBX, SAC, then the orders. Orders may be null when the list constructor
    /// saw no OBR.
    /// </summary>
    public string GetStringFrames()
    {
        var sb = new StringBuilder();
        sb.Append(SpecimenInformation.GetStringFrame());

        ObservationResultForSpecimen?.ForEach(r => sb.Append(r.GetStringFrame()));
        ContainerInformation?.ForEach(c => sb.Append(c.GetStringFrame()));
        Orders?.ForEach(o => sb.Append(o.GetStringFrames()));

        return sb.ToString();
    }
}
