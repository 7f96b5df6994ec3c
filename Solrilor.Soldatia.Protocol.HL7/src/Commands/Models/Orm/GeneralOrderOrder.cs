namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Orm;

public class GeneralOrderOrder
{
    /// <summary>
    /// Parameters that are common to many, if not all, of the trigger events
    /// defined as part of the ORM message.
    /// </summary>
    public CommonOrder CommonOrder { get; set; }

    /// <summary>
    /// Parameters that govern the performance of an order (new or
    /// updated) for an observation in an ancillary department such as a
    /// laboratory.
    /// </summary>
    public GeneralOrderOrderDetails OrderDetails { get; set; } // OBR

    /// <summary>
    /// A null orc throws ArgumentNullException, while order is stored unchecked. Both properties
    /// have public setters, so later assignments bypass that check.
    /// </summary>
    public GeneralOrderOrder(CommonOrder orc, GeneralOrderOrderDetails order)
    {
        CommonOrder = orc ?? throw new ArgumentNullException(nameof(orc));
        OrderDetails = order;
    }
}
