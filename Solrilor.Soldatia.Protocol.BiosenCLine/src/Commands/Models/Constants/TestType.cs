/*
 * Two test kinds, patient and stat; default(TestType) is Patient, the first member.
 */
namespace Solrilor.Soldatia.Protocol.BiosenCLine.Commands.Models.Constants;

public enum TestType
{
    Patient,
    Stat,
}
