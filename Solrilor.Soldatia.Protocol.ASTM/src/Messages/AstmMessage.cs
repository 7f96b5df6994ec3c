/*
 * Holds the ordered records of one ASTM message and converts them into an AstmObservations tree.
 * The record list is first checked against MessageSchemes.ObservationsScheme and then walked once,
 * attaching each order to the latest patient and each result to the latest order. Any structural
 * mismatch makes TryParseToObservations return false with a null output rather than throw.
 */
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models;
using Solrilor.Soldatia.Protocol.ASTM.Commands.Models.Observations;

using Solrilor.Soldatia.Protocol.ASTM.Records;

namespace Solrilor.Soldatia.Protocol.ASTM.Messages
{
    internal class AstmMessage
    {
        public List<AstmRecord> Records { get; init; }

        public AstmMessage(List<AstmRecord> records)
        {
            Records = records;
        }

        public bool TryParseToObservations(out AstmObservations? observations)
        {
            // check if message has desired scheme
            if (!HasMatchingScheme(MessageSchemes.ObservationsScheme))
            {
                observations = null;
                return false;
            }

            // parse message to low level observations
            List<AstmPatientOrders> tmpPatientCollection = new();

            AstmHeader? header = null;
            AstmTermination? termination = null;
            // Indexes of the current patient and order in the lists being built; -1 means none has
            // been seen yet.
            int lastPatient = -1;
            int lastOrder = -1;
            foreach (var record in Records)
            {
                if (record is Patient patient)
                {
                    lastPatient++;
                    // Resetting the order index means that a result following a patient with no
                    // order of its own fails, instead of attaching to the previous patient's
                    // order.
                    lastOrder = -1;
                    tmpPatientCollection.Add(
                        new(
                            patient.Model,
                            new()));
                }
                else if (record is Order order)
                {
                    if (lastPatient < 0)
                    {
                        observations = null;
                        return false; // order needs a preceding patient
                    }

                    lastOrder++;
                    tmpPatientCollection[lastPatient].OrderResults.Add(
                        new(
                            order.Model,
                            new()));
                }
                else if (record is Result result)
                {
                    if (lastPatient < 0 || lastOrder < 0)
                    {
                        observations = null;
                        return false; // result needs a preceding order of the current patient
                    }

                    tmpPatientCollection[lastPatient].OrderResults[lastOrder].Results.Add(result.Model);
                }
                else if (record is Header recHead)
                {
                    // If several header or termination records appear, the last one wins.
                    header = recHead.Model;
                }
                else if (record is Termination term)
                {
                    termination = term.Model;
                }
            }

            if (header == null || termination == null || tmpPatientCollection.Count == 0)
            {
                observations = null;
                return false; // observation needs these records
            }

            // parse to observations
            observations = new(header, tmpPatientCollection, termination);
            return true;
        }

        private bool HasMatchingScheme(System.Collections.Immutable.ImmutableDictionary<int, Type> scheme)
        {
            var recordsArray = Records.ToArray();
            // With the observations scheme this requires at least five records. With four records,
            // key -1 would land on index 3, which the scheme also requires to be a Result.
            if (scheme.Count > recordsArray.Length)
                return false;

            foreach (var item in scheme)
            {
                // Negative keys count from the end: key -1 with seven records checks index 6.
                var index = item.Key >= 0 ? item.Key : (recordsArray.Length + item.Key);
                var schemeItem = recordsArray.ElementAtOrDefault(index);

                // Exact type comparison, so a subclass of the expected record type does not match.
                // An index out of range yields null, which also fails.
                if (schemeItem?.GetType() != item.Value)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
