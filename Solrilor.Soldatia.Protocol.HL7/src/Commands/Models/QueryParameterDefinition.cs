/*
 * Holds a required query name with an optional tag and parameter array. The array reference is
 * stored as passed, so later changes to the caller's array show through UserParameters.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class QueryParameterDefinition
{
    public CodedWithExceptions QueryName { get; }
    public string? QueryTag { get; }

    public string[]? UserParameters { get; }

    public QueryParameterDefinition(CodedWithExceptions queryName, string? queryTag = null, string[]? userParameters = null)
    {
        QueryName = queryName;
        QueryTag = queryTag;
        UserParameters = userParameters;
    }

}
