/*
 * Represents a decimal interval as text of the form [low;high] in attribute V, with its unit in U.
 * Setting Low or High rebuilds V from both current bounds, and setting V parses the bounds back,
 * so whichever is assigned last decides the stored text and bounds.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Solrilor.Soldatia.Protocol.POCT1_A2.MessageDataTypes.PhysicalQuantityWithInterval;

public class IvlPq
{
    /// <summary>
    /// Upper bound value
    /// </summary>
    [XmlIgnore]
    public decimal? High
    {
        get => high;
        init
        {
            high = value;
            // Invariant "G" formatting keeps a dot as decimal separator; a null bound leaves its
            // side empty, e.g. Low=1.5, High=null gives [1.5;].
            v = $"[{low?.ToString("G", System.Globalization.CultureInfo.InvariantCulture)};{high?.ToString("G", System.Globalization.CultureInfo.InvariantCulture)}]";
        }
    }

    /// <summary>
    /// Lower bound value
    /// </summary>
    [XmlIgnore]
    public decimal? Low
    {
        get => low;
        init
        {
            low = value;
            v = $"[{low?.ToString("G", System.Globalization.CultureInfo.InvariantCulture)};{high?.ToString("G", System.Globalization.CultureInfo.InvariantCulture)}]";
        }
    }

    /// <summary>
    /// Setting the text (as the serializer does) parses the bounds from it.
    /// </summary>
    [XmlAttribute(AttributeName = "V")]
    [Required]
    public string V
    {
        get => v;
        set
        {
            v = value;
            (low, high) = Parse();
        }
    }


    [XmlAttribute(AttributeName = "U")]
    [Required]
    public string U
    {
        get;
        set;
    }
    private decimal ? high;
    private decimal ? low;
    private string v;

    private (decimal? Low, decimal? High) Parse()
    {
        if (string.IsNullOrEmpty(V))
        {
            return (null, null);
        }

        // Drops the first and last characters without checking that they are brackets; V needs at
        // least two characters or the range throws.
        var valuesInSquareBrackets = V[1..^1].Split(';');
        if (valuesInSquareBrackets.Length != 2)
        {
            return (null, null);
        }
        // Both sides must parse or both bounds come back null, so [1.5;] reads back as (null,
        // null).
        if( decimal.TryParse(valuesInSquareBrackets[0], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var parsedLow) && 
            decimal.TryParse(valuesInSquareBrackets[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var parsedHigh))
        {
            return (parsedLow, parsedHigh);
        }
        return (null, null);
    }
}
