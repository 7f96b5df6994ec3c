/*
 * Holds a query definition whose members are all get-only. Every value must therefore be passed to
 * the single constructor, and nothing can change afterwards. Eight arguments are required and four
 * trailing ones default to null. The class carries the Obsolete attribute, so each reference to it
 * raises a build warning.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

[Obsolete("Withdrawn as of v2.4")]
public class QueryDefinition
{
    public DTM QueryDateTime { get; }
    public QueryResponseFormatCode QueryFormatCode { get; }

    public QueryPriority QueryPriority { get; }

    public string QueryID { get; }

    public DeferredResponseType? DeferredResponseType { get; }

    public DTM? DeferredResponseDateTime { get; }
    
    public CompositeQuantityWithUnits QuantityLimitedRequest { get; }
    
    public ExtendedCompositeIdNumberAndNameForPersons WhoSubjectFilter { get; }

    public CodedWithExceptions WhatSubjectFilter { get; }

    public CodedWithExceptions WhatDepartmentDataCode { get; }
    
    public string? WhatDataCodeValueQual { get; }

    public QueryResultsLevel? QueryResultsLevel { get; }

    /// <summary>
    /// The optional parameters are ordered differently from the properties:
    /// deferredResponseDateTime comes before deferredResponseType. Positional callers must follow
    /// this order, and named arguments such as deferredResponseType: t avoid the mix-up.
    /// </summary>
    public QueryDefinition(DTM queryDateTime, QueryResponseFormatCode queryFormatCode, QueryPriority queryPriority, string queryID, CompositeQuantityWithUnits quantityLimitedRequest, ExtendedCompositeIdNumberAndNameForPersons whoSubjectFilter, CodedWithExceptions whatSubjectFilter, CodedWithExceptions whatDepartmentDataCode, DTM? deferredResponseDateTime = null, string? whatDataCodeValueQual = null, DeferredResponseType? deferredResponseType = null, QueryResultsLevel? queryResultsLevel = null)
    {
        QueryDateTime = queryDateTime;
        QueryFormatCode = queryFormatCode;
        QueryPriority = queryPriority;
        QueryID = queryID;
        DeferredResponseType = deferredResponseType;
        DeferredResponseDateTime = deferredResponseDateTime;
        QuantityLimitedRequest = quantityLimitedRequest;
        WhoSubjectFilter = whoSubjectFilter;
        WhatSubjectFilter = whatSubjectFilter;
        WhatDepartmentDataCode = whatDepartmentDataCode;
        WhatDataCodeValueQual = whatDataCodeValueQual;
        QueryResultsLevel = queryResultsLevel;
    }
}
