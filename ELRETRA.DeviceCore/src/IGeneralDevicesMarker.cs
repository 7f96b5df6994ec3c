namespace ELRETRA.DeviceCore;

/// <summary>
/// Marks the assembly whose device definitions fill <see cref="DeviceDefinitionCollection.All"/>.
/// </summary>
public interface IGeneralDevicesMarker
{
}
