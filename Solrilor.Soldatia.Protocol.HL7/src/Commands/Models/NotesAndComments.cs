/*
 * Holds an NTE note whose parts are all init-only. The free text goes in Comment and a coded form
 * in CodedComment, and the two are set independently.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

/// <summary>
/// NTE: every part is optional.
/// </summary>
public class NotesAndComments
{
    public string SetIdNte { get; init; }
    public string SourceOfComment { get; init; }
    public string Comment { get; init; }
    public CodedWithExceptions CommentType { get; init; }
    public ExtendedCompositeIdNumberAndNameForPersons EnteredBy { get; init; }
    public DTM EnteredDateTime { get; init; }
    public DTM EffectiveStartDate { get; init; }
    public DTM ExpirationDate { get; init; }
    public CodedWithExceptions CodedComment { get; init; }
}
