/*
 * A value can be set through the property or through SetValue.
 */
namespace Solrilor.Soldatia.Protocol.HL7.DataTypes.Components;

internal interface IHL7TypeValue<T>
{
    T Value { get; set; }
    void SetValue(T value);
}
