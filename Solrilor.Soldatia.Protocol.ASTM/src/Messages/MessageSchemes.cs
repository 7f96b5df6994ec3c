/*
 * Expected record layout for an observations message: Header, Patient, Order and Result at the
 * first four positions and Termination last, where key -1 counts from the end.
 */
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models;

using Solrilor.Soldatia.Protocol.ASTM.Records;

using System.Collections.Immutable;

namespace Solrilor.Soldatia.Protocol.ASTM.Messages
{
    internal static class MessageSchemes
    {
        public static ImmutableDictionary<int, Type> ObservationsScheme = new Dictionary<int, Type>()
        {
            { 0, typeof(Header) },
            { 1, typeof(Patient) },
            { 2, typeof(Order) },
            { 3, typeof(Result) },
            { -1, typeof(Termination) },
        }.ToImmutableDictionary();
    }
}
