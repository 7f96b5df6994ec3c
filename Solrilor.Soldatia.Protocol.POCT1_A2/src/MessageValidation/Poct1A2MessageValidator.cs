/*
 * Checks a received message in two steps: first a depth-first walk for any missing [Required]
 * field, then the header version. FindMissing validates one object with DataAnnotations and, if
 * that passes, recurses into each list element and each nested object from the message assembly,
 * skipping enums, indexers and [XmlIgnore] properties. The first failure found stops the walk and
 * becomes a RequiredFieldMissing result; otherwise the version must equal POCT01.
 */
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Xml.Serialization;
using Solrilor.Soldatia.Protocol.POCT1_A2.Messages;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageValidation;

/// <summary>
/// Validates a received message: the [Required] fields of every object in it, lists included, and
/// the version of the header.
/// </summary>
internal static class Poct1A2MessageValidator
{
    private const string VERSION = "POCT01";

    public static PoctMesssageValidationResult Validate(Poct1A2Message message)
    {
        if (FindMissing(message) is { } missing)
        {
            return new(PoctErrorAcknowledgementDetail.RequiredFieldMissing, $"Required field {missing} is missing");
        }

        // The null-forgiving access relies on the required-field check having passed first, so the
        // two checks must stay in this order.
        var version = message.Hdr!.HdrVersionId!.V;
        return version == VERSION
            ? PoctMesssageValidationResult.Success
            : new(PoctErrorAcknowledgementDetail.UnsuportedVersionId, $"Unsupported version {version}");
    }

    /// <summary>
    /// The XML name of the first required field missing, depth first, or null.
    /// </summary>
    private static string? FindMissing(object value)
    {
        var results = new List<ValidationResult>();
        if (!Validator.TryValidateObject(value, new ValidationContext(value), results, true))
        {
            // Only the first member of the first failure is reported, named by its XML name; a
            // missing Hdr property gives "HDR".
            var member = results[0].MemberNames.First();
            var property = value.GetType().GetProperty(member);
            return property?.GetCustomAttribute<XmlElementAttribute>()?.ElementName
                   ?? property?.GetCustomAttribute<XmlAttributeAttribute>()?.AttributeName
                   ?? member;
        }

        foreach (var property in value.GetType().GetProperties())
        {
            // Indexers cannot be read without arguments, and ignored properties such as
            // ValidationResult are not message content but come from this assembly, so they would
            // otherwise be walked.
            if (property.GetIndexParameters().Length > 0 || property.IsDefined(typeof(XmlIgnoreAttribute)))
            {
                continue;
            }

            var children = property.GetValue(value) switch
            {
                IList list => list.Cast<object?>(),
                { } child when child.GetType().Assembly == typeof(Poct1A2Message).Assembly && !child.GetType().IsEnum => new[] { child },
                _ => Enumerable.Empty<object?>()
            };
            foreach (var child in children)
            {
                if (child is not null && FindMissing(child) is { } missing)
                {
                    return missing;
                }
            }
        }

        return null;
    }
}
