/*
 * Declares a device definition that adds nothing to its DeviceDefinition base class.
 */
using ELRETRA.DeviceCore.Common;
using ELRETRA.DeviceCore.Materials;
using ELRETRA.DeviceCore.Results;
using ELRETRA.DeviceCore.Results.Qualitative;
using ELRETRA.DeviceCore.Transport;

namespace ELRETRA.DeviceCore.Devices;

public class Telrivel : DeviceDefinition
{
}
