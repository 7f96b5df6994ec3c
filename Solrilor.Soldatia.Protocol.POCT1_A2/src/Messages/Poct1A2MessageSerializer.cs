using System.Collections.Concurrent;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.Common;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages.OslerOrigin;
using Solrilor.Soldatia.Protocol.POCT1_A2.MessageValidation;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.Messages;

/// <summary>
/// Reads the XML messages a device sends and writes the ones sent to it.
/// </summary>
public static class Poct1A2MessageSerializer
{
    /// <summary>
    /// The messages a device sends, by root element.
    /// </summary>
    private static readonly Dictionary<string, Type> DeviceMessages = new[]
    {
        typeof(HelR01), typeof(DstR01), typeof(ObsR01), typeof(ObsR02), typeof(EvsR01), typeof(EotR01),
        typeof(AckR01), typeof(EscR01), typeof(EndR01), typeof(KpaR01), typeof(ReqR01),
        typeof(OslerOriginOLIDR01), typeof(OslerOriginPDIDR01)
    }.ToDictionary(t => t.GetCustomAttributes(typeof(XmlRootAttribute), false).Cast<XmlRootAttribute>().Single().ElementName);

    private static readonly ConcurrentDictionary<(Type, string?), XmlSerializer> Serializers = new();

    private static readonly XmlSerializerNamespaces NoNamespaces = new(new[] { XmlQualifiedName.Empty });

    /// <summary>
    /// Reads a message; the type is chosen by the root element. MessageMarkup gets that root name
    /// and ValidationResult the outcome of validation. An unknown root still gives its header
    /// (ObjectSequenceError); text that is no such XML gives an empty message (DataTypeError).
    /// </summary>
    public static Poct1A2Message Read(string markup)
    {
        string root;
        try
        {
            using var reader = XmlReader.Create(new StringReader(markup));
            reader.MoveToContent();
            root = reader.LocalName;
            DeviceMessages.TryGetValue(root, out var type);
            var message = (Poct1A2Message)GetSerializer(type ?? typeof(Poct1A2Message), type is null ? root : null)
                .Deserialize(reader)!;
            message.MessageMarkup = root;
            message.ValidationResult = type is null
                ? new(PoctErrorAcknowledgementDetail.ObjectSequenceError, $"Unexpected message {root}")
                : Poct1A2MessageValidator.Validate(message);
            return message;
        }
        catch (Exception e) when (e is XmlException or InvalidOperationException)
        {
            return new Poct1A2Message
            {
                MessageMarkup = markup,
                ValidationResult = new(PoctErrorAcknowledgementDetail.DataTypeError, (e.InnerException ?? e).Message)
            };
        }
    }

    /// <summary>
    /// Writes a message as UTF-8 XML without namespace declarations, the header first.
    /// </summary>
    public static string Write(Poct1A2Message message)
    {
        using var stream = new MemoryStream();
        using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
        {
            GetSerializer(message.GetType(), null).Serialize(writer, message, NoNamespaces);
        }

        return Encoding.UTF8.GetString(stream.ToArray());
    }

    private static XmlSerializer GetSerializer(Type type, string? root) =>
        Serializers.GetOrAdd((type, root), key => key.Item2 is null
            ? new XmlSerializer(key.Item1)
            : new XmlSerializer(key.Item1, new XmlRootAttribute(key.Item2)));
}
