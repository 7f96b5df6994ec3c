/*
 * Defines a device that talks HL7 over one TCP client transport with no extra transport settings.
 * It offers ten commands: six patient-saving commands plus result loading and order saving.
 */
using System.Diagnostics.CodeAnalysis;
using ELRETRA.DeviceCore.Materials.Shared;
using ELRETRA.DeviceCore.Transport;
using ELRETRA.DeviceCore.Transport.Configuration;
using ELRETRA.DeviceCore.Transport.Protocol;
using Solrilor.Soldatia.Protocol.HL7.Commands;

namespace ELRETRA.DeviceCore.Devices;

public class Lis : DeviceDefinition
{
    /// <summary>
    /// The class adds no members; its whole definition is the type, material group and single
    /// transport passed to the base constructor.
    /// </summary>
    public Lis()
        : base(DeviceType.Lis, materialGroup: MaterialGroup.HemoControlFamily,
            transportDefinitions:new[]
            {
                new TransportDefinition(
                    TransportType.TcpClient,
                    EmptyTransportConfiguration.Empty,
                    new ProtocolDefinition(ProtocolType.HL7,
                    new ProtocolCapabilitiesBuilder(typeof(HL7CommandDefinitions), false)
                        .AddCapability<HL7CommandDefinitions.SaveRegisteredPatient>()
                        .AddCapability<HL7CommandDefinitions.SaveUpdatedPatient>()
                        .AddCapability<HL7CommandDefinitions.SaveRequestedPatients>()
                        .AddCapability<HL7CommandDefinitions.SaveTabularPatientList>()
                        .AddCapability<HL7CommandDefinitions.SaveTransferedPatient>()
                        .AddCapability<HL7CommandDefinitions.SaveDischargedPatient>()
                        .AddCapability<HL7CommandDefinitions.LoadObservationResults>()
                        .AddCapability<HL7CommandDefinitions.SaveGeneralOrder>()
                        .AddCapability<HL7CommandDefinitions.SaveOmg>()
                        .AddCapability<HL7CommandDefinitions.SaveOml>()
                        .Build()))
            })
    {
    }
}
