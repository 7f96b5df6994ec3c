/*
 * Secondary result for a qualitative type that adds nothing beyond the supported result type.
 */
namespace ELRETRA.DeviceCore.Results.Qualitative;

public class QualitativeSecondaryResult : SecondaryResult
{
    public QualitativeSecondaryResult(ResultType supportFor)
        : base(supportFor)
    {

    }
}
