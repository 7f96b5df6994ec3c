/*
 * Holds a version identifier. The version string is required, while the internationalization code
 * and international version id are optional and init-only.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class VersionIdentifier
{
    public string VersionId { get; }

    public CodedWithExceptions? InternationalizationCode { get; init; }

    public CodedWithExceptions? InternationalVersionId { get; init; }

    public VersionIdentifier(string versionId)
    {
        VersionId = versionId;
    }
}
