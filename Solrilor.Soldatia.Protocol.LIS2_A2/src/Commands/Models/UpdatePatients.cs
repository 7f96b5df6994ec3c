/*
 * Pairs a possibly null patient list with a caller-set flag for sending it.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class UpdatePatients {
    public List<Patient>? Patients { get; }
    public bool NeedUpdate { get; }

    public UpdatePatients(List<Patient>? patients, bool needUpdate) {
        Patients = patients;
        NeedUpdate = needUpdate;
    }
}
