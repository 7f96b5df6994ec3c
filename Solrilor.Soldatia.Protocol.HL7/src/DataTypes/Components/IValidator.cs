/*
 * Validates any HL7Type and returns its messages as a string array.
 */
namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

public interface IValidator
{
    string[] Validate<T>(T type) where T : HL7Type;
}
