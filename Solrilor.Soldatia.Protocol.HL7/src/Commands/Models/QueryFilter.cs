/*
 * Holds a query filter that is read-only after construction. Only the where-subject filter is
 * required; the nine other values are optional constructor parameters defaulting to null. Like
 * QueryDefinition it is marked Obsolete, so each reference warns.
 */
using Solrilor.Soldatia.Protocol.HL7.Tables;
using System;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

[Obsolete("Withdrawn as of v2.4")]
public class QueryFilter
{
    public string WhereSubjectFilter { get; }
    /// <summary>
    /// Start and end times are stored independently. Nothing checks that the start precedes the end
    /// or that either is set.
    /// </summary>
    public DTM? WhenDataStartDateTime { get; }
    public DTM? WhenDataEndDateTime { get; }
    public string? WhatUserQualifier { get; }
    public string? OtherQRYSubjectFilter { get; }
    public WhichDateTimeQualifier? WhichDateTimeQualifier { get; }
    public WhichDateTimeStatusQualifier? WhichDateTimeStatusQualifier { get; }
    public DateTimeSelectionQualifier? DateTimeSelectionQualifier { get; }
    public TimingQuantity? WhenQuantityTimingQualifier { get; }
    /// <summary>
    /// Nullable double, so an omitted threshold (null) differs from a threshold of 0.
    /// </summary>
    public double? SearchConfidenceThreshold { get; }

    /// <summary>
    /// Several optional parameters share a type, such as the two DTM times and the two free
    /// strings. A value passed positionally into the wrong slot still compiles, so named arguments
    /// keep them straight.
    /// </summary>
    public QueryFilter(string whereSubjectFilter, DTM? whenDataStartDateTime = null, DTM? whenDataEndDateTime = null, string? whatUserQualifier = null, string? otherQRYSubjectFilter = null, WhichDateTimeQualifier? whichDateTimeQualifier = null, WhichDateTimeStatusQualifier? whichDateTimeStatusQualifier = null, DateTimeSelectionQualifier? dateTimeSelectionQualifier = null, TimingQuantity? whenQuantityTimingQualifier = null, double? searchConfidenceThreshold = null)
    {
        WhereSubjectFilter = whereSubjectFilter;
        WhenDataStartDateTime = whenDataStartDateTime;
        WhenDataEndDateTime = whenDataEndDateTime;
        WhatUserQualifier = whatUserQualifier;
        OtherQRYSubjectFilter = otherQRYSubjectFilter;
        WhichDateTimeQualifier = whichDateTimeQualifier;
        WhichDateTimeStatusQualifier = whichDateTimeStatusQualifier;
        DateTimeSelectionQualifier = dateTimeSelectionQualifier;
        WhenQuantityTimingQualifier = whenQuantityTimingQualifier;
        SearchConfidenceThreshold = searchConfidenceThreshold;
    }
}
