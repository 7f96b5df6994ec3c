/*
 * Empty abstract base shared by QualitativeResult and QuantitativeResult, so that either one can
 * be handled as a single type.
 */
namespace ELRETRA.DeviceCore.Results;

public abstract class ResultFormat
{
   
}
