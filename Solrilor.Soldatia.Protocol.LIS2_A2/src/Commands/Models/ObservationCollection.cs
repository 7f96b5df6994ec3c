/*
 * Pairs patient observations with quality-control observations in one payload, which SaveResults
 * passes with the device id.
 */
using Solrilor.Soldatia.Core.ProtocolManagement.Command;

namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class ObservationCollection : CommandModelBase {
    public List<Observation> Observations { get; }
    public List<QCObservation> QCObservations { get; }

    public ObservationCollection(List<Observation> observations, List<QCObservation> qcObservations) {
        Observations = observations;
        QCObservations = qcObservations;
    }
}
