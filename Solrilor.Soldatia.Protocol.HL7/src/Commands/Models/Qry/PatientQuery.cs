/*
 * Wraps the query definition of the withdrawn patient query, and the Obsolete attribute makes any
 * use of it raise a build warning.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Qry;

[Obsolete("Withdrawn as of v2.4")]
public class PatientQuery
{
    public QueryDefinition QueryDefinition { get; }

    public PatientQuery(QueryDefinition queryDefinition)
    {
        QueryDefinition = queryDefinition;
    }
}
