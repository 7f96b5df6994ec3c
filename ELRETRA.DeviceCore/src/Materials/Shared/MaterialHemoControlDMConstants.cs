/*
 * Holds a single shared integer constant, HCDM_MATERIAL_FULL, with the value 20.
 */
namespace ELRETRA.DeviceCore.Materials.Shared;

public static class MaterialHemoControlDMConstants
{
    public const int HCDM_MATERIAL_FULL = 20;
}
