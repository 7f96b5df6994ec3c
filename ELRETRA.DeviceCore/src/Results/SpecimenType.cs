/*
 * Lists two specimen types mapped through LinqToDB MapValue to their stored text.
 */
using LinqToDB.Mapping;

namespace ELRETRA.DeviceCore.Results;

public enum SpecimenType
{
    [MapValue(Value = "Whole Blood")] WholeBlood,
    [MapValue(Value = "Plasma")] Plasma,
}
