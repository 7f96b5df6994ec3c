/*
 * Marks the end of a message; Lis2Message treats trailing terminators as completion.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2.Records;

public class Lis2Terminator : Lis2Record
{
}
