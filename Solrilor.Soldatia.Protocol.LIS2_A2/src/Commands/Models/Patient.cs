/*
 * Holds a patient id and a display name shortened to at most 15 characters.
 */
namespace Solrilor.Soldatia.Protocol.LIS2_A2.Commands.Models;

public class Patient {
    public string Pid { get; }
    public string Name { get; }

    public Patient(string pid, string? firstName, string? surname) {
        Pid = pid;
        Name = Lis2A2NameGenerator.GetName(firstName, surname);
    }
}
