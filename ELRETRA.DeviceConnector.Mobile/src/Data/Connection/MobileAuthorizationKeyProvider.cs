/*
 * Supplies a persistent authorization token: Initialize loads it from secure storage or creates
 * and stores a new GUID, then marks IsCreated.
 */
using ELRETRA.DeviceConnector.Core;

namespace ELRETRA.DeviceConnector.Mobile.Data.Connection;

internal class MobileAuthorizationKeyProvider : IAuthorizationKeyProvider
{
    /// <summary>
    /// Holds null until Initialize runs, so read it only once IsCreated is true.
    /// </summary>
    public string Token { get; private set; } = null!;

    public bool IsCreated { get; private set; }

    public void Initialize()
    {
        var currentToken = SecureStorage.GetAsync("telrozo_link_auth_token").GetAwaiter().GetResult();
        // A missing or empty stored value both count as absent and lead to a fresh token.
        if (string.IsNullOrEmpty(currentToken))
        {
            Token = Guid.NewGuid().ToString();
            SecureStorage.SetAsync("telrozo_link_auth_token", Token);
        }
        else
        {
            Token = currentToken;
        }

        IsCreated = true;
    }
}
