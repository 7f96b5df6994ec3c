/*
 * Abstract base for secondary results that records which result type the secondary value supports.
 * Only subclasses can construct it.
 */
using ELRETRA.DeviceCore.Units;

namespace ELRETRA.DeviceCore.Results;

public abstract class SecondaryResult
{
    public ResultType SupportFor { get; }

    protected SecondaryResult(ResultType supportFor)
    {
        SupportFor = supportFor;
    }
}
