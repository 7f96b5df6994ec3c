/*
 * Tree for one received observations message: the header, a list of patients each holding its
 * orders, each order holding its results, and the termination record.
 * AstmMessage.TryParseToObservations builds it and appends to the inner lists after the objects
 * are constructed. The constructors store the caller's own list instances, not copies.
 */
using NodaTime;
using System.Collections.Generic;

namespace Solrilor.Soldatia.Protocol.ASTM.Commands.Models.Observations
{
    public class AstmObservations
    {
        public AstmHeader Header { get; }

        public List<AstmPatientOrders> Patients { get; }

        public AstmTermination Terminiation { get; }

        public AstmObservations(AstmHeader header, List<AstmPatientOrders> patients, AstmTermination terminiation)
        {
            Header = header;
            Patients = patients;
            Terminiation = terminiation;
        }
    }

    public class AstmPatientOrders
    {
        public AstmPatient Patient { get; }

        public List<AstmOrderResults> OrderResults { get; }

        public AstmPatientOrders(AstmPatient patient, List<AstmOrderResults> orderResults)
        {
            Patient = patient;
            OrderResults = orderResults;
        }
    }

    public class AstmOrderResults
    {
        public AstmOrder Order { get; }

        public List<AstmResult> Results { get; }

        public AstmOrderResults(AstmOrder order, List<AstmResult> results)
        {
            Order = order;
            Results = results;
        }
    }
}
