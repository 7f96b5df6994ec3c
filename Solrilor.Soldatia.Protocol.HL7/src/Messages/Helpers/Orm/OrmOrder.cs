/*
 * Holds an ORM order as an ORC common order paired with its OBR observation request and the NTE
 * comments attached to it. The constructors reject a missing ORC or OBR with
 * ArgumentNullException.
 */
using Solrilor.Soldatia.Protocol.HL7.Segments.General;
using Solrilor.Soldatia.Protocol.HL7.Segments.Result;

namespace Solrilor.Soldatia.Protocol.HL7.Messages.Helpers.Orm
{
    internal class OrmOrder
    {
        public HL7OrcSegment CommonOrder { get; set; }
        public OrmOrderDetails OrderDetails { get; set; }

        public OrmOrder(HL7OrcSegment commonOder, OrmOrderDetails orderDetails)
        {
            this.CommonOrder = commonOder ?? throw new ArgumentNullException(nameof(commonOder));
            // The details may be null; only the common order is checked.
            this.OrderDetails = orderDetails;
        }
    }

    internal class OrmOrderDetails
    {
        /// <summary>The order status</summary>
        public HL7ObrSegment ObservationRequest { get; set; }
        /// <summary>The list of additional comments</summary>
        public List<HL7NteSegment> Comments { get; set; }

        public OrmOrderDetails(HL7ObrSegment commonOder)
        {
            this.Comments = new List<HL7NteSegment>();
            this.ObservationRequest = commonOder ?? throw new ArgumentNullException(nameof(commonOder));
        }

        public OrmOrderDetails(HL7ObrSegment commonOder, List<HL7NteSegment> comments)
        {
            this.ObservationRequest = commonOder ?? throw new ArgumentNullException(nameof(commonOder));
            // The passed list is stored as given, so it may be null and is the caller's own list,
            // not a copy.
            this.Comments = comments;
        }

        /// <summary>
        /// Add a comment
        /// </summary>
        /// <param name="comment">The comment to add</param>
        public void AddComment(HL7NteSegment comment)
        {
            // Comments can be null after the two-argument constructor or the public setter, so the
            // first comment creates the list.
            if (this.Comments == null)
            {
                this.Comments = new List<HL7NteSegment>() { comment };
                return;
            }

            this.Comments.Add(comment);
        }
    }
}
