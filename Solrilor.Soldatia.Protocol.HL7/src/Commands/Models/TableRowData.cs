/*
 * Splits row text into fields, components and subcomponents. Each Field keeps its raw text and
 * builds a list of Component objects only when that text contains '^'. Each Component does the
 * same with '&', producing subcomponent strings.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models;

public class TableRowData
{
    public List<Field> Fields { get; }

    public TableRowData(List<Field> fields)
    {
        Fields = fields;
    }
}

public class Field
{
    public string Value { get; }
    public List<Component>? Components { get; }

    public Field(string value)
    {
        Value = value;
        // For example, "A^B&C" gives components "A" and "B&C", and the second of these has
        // subcomponents "B" and "C". Text with no '^', or null, leaves Components null. Empty
        // pieces are kept, so "A^^C" gives three components with an empty middle one.
        if (value?.Contains('^') == true) 
        {
            Components = value.Split('^').Select(c => new Component(c)).ToList();
        }
    }
}

public class Component
{
    public string Value { get; }
    public List<string>? SubComponents { get; }

    public Component(string value)
    {
        Value = value;
        if (value?.Contains('&') == true)
        {
            SubComponents = value.Split('&').ToList();
        }
    }
}
