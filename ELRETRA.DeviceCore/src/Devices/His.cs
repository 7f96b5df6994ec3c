/*
 * Defines a device that talks HL7 over one TCP client transport with no extra transport settings,
 * and lists six patient-saving commands as its protocol capabilities.
 */
using System.Diagnostics.CodeAnalysis;
using ELRETRA.DeviceCore.Materials.Shared;
using ELRETRA.DeviceCore.Transport;
using ELRETRA.DeviceCore.Transport.Configuration;
using ELRETRA.DeviceCore.Transport.Protocol;
using Solrilor.Soldatia.Protocol.HL7.Commands;

namespace ELRETRA.DeviceCore.Devices
{
    public class His : DeviceDefinition
    {
        /// <summary>
        /// All setup happens in the base constructor call, so the device type, material group and
        /// transport array passed here fix everything this device offers.
        /// </summary>
        public His()
            : base(DeviceType.His, materialGroup: MaterialGroup.HemoControlFamily,
                transportDefinitions:new[]
                {
                    new TransportDefinition(
                        TransportType.TcpClient,
                        EmptyTransportConfiguration.Empty,
                         new ProtocolDefinition(ProtocolType.HL7,
                        new ProtocolCapabilitiesBuilder(typeof(HL7CommandDefinitions), false)
                            .AddCapability<HL7CommandDefinitions.SaveUpdatedPatient>()
                            .AddCapability<HL7CommandDefinitions.SaveRequestedPatients>()
                            .AddCapability<HL7CommandDefinitions.SaveRegisteredPatient>()
                            .AddCapability<HL7CommandDefinitions.SaveTabularPatientList>()
                            .AddCapability<HL7CommandDefinitions.SaveTransferedPatient>()
                            .AddCapability<HL7CommandDefinitions.SaveDischargedPatient>()
                            .Build()))
                })
        {
        }
    }
}
