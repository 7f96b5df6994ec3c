/*
 * Exposes an authorization token string, an IsCreated flag and an Initialize step.
 */
namespace ELRETRA.DeviceConnector.Core;

public interface IAuthorizationKeyProvider
{
    public string Token { get; }
    public bool IsCreated { get; }

    void Initialize();
}
