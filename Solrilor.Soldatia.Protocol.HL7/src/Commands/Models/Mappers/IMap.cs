/*
 * One-way conversion contract: T1 is the covariant output and T2 the contravariant input.
 */
namespace Solrilor.Soldatia.Protocol.HL7.Commands.Models.Mappers;

public interface IMap<out T1, in T2>
{
    T1 Map(T2 target);

}
