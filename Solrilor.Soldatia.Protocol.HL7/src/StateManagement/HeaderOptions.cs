/*
 * Builds the MSH header for outgoing messages from the sending application and facility fixed per
 * connection. The caller supplies the message number, type, event, structure and time; when a
 * received header is given, its sender becomes the receiver so a reply is addressed back.
 */
using Solrilor.Soldatia.Protocol.HL7.Commands.Models;
using Solrilor.Soldatia.Protocol.HL7.Constants;
using EventType = Solrilor.Soldatia.Protocol.HL7.Constants.EventType;
using MessageType = Solrilor.Soldatia.Protocol.HL7.Constants.MessageType;
using NodaTime;

namespace Solrilor.Soldatia.Protocol.HL7.StateManagement
{
    internal class HeaderOptions
    {
        public string SendingApplication { get; }

        public string SendingFacility { get; }

        public HeaderOptions(string sendingApplication, string sendingFacility)
        {
            SendingApplication = sendingApplication;
            SendingFacility = sendingFacility;
        }

        /// <summary>
        /// Encoding characters, processing type "P", version "2.9" and character set are fixed.
        /// Message number 7 becomes control id "7". Without a received header both receiving
        /// designators carry a null namespace.
        /// </summary>
        public MessageHeader GetHeader(int messageNumber, MessageType messageType, EventType eventType,
            MessageStructure messageStructure, LocalDateTime currentTime, MessageHeader? receivedHeader = null)
        {
            var header = new MessageHeader
            (
                "^~\\&",
                new DTM(currentTime),
                new Commands.Models.MessageType(messageType, eventType, messageStructure),
                messageNumber.ToString(),
                new ProcessingType("P"),
                new VersionIdentifier("2.9")
            )
            { SendingApplication = new HierarchicDesignator { NamespaceId = SendingApplication },
              SendingFacility = new HierarchicDesignator { NamespaceId = SendingFacility },
              ReceivingApplication = new HierarchicDesignator { NamespaceId = receivedHeader?.SendingApplication?.NamespaceId },
              ReceivingFacility = new HierarchicDesignator { NamespaceId = receivedHeader?.SendingFacility?.NamespaceId },
              CharacterSet = "UNICODE UTF-8" };
            return header;
        }
    }
}
