/*
 * Lists quality-control material levels mapped through LinqToDB MapValue to their stored text;
 * with no EnumMember attributes, GetEnumByMember cannot resolve them.
 */
using LinqToDB.Mapping;

namespace ELRETRA.DeviceCore.Materials.QcMaterials;

public enum QCMaterialLevel
{
    [MapValue("Low")] Low,
    [MapValue("Normal")] Normal,
    [MapValue("High")] High,
    [MapValue("Extra")] Extra,
    [MapValue("ControlCuvette")] ControlCuvette,
    [MapValue("HBT-L")] HBTLow,
    [MapValue("HBT-M")] HBTMedium,
    [MapValue("HBT-H")] HBTHigh,
    [MapValue("1 & 2")] FirstAndSecond,
    [MapValue("Pat")] Pat,
    [MapValue("Norm")] Norm,
    [MapValue("1")] First,
    [MapValue("2")] Second,
    [MapValue("3")] Third,
}
