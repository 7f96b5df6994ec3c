/*
 * Checks ConnectorClient from the caller's side. A failing HTTP status, served through
 * RecordingHandler, must reach the caller as ApiException with the status code and the raw body. A
 * client made by ConnectorClientBuilder.Build sends a real request to an HttpListener on loopback,
 * and the test then reads which identity headers arrived with it.
 */
using System.Net;
using System.Net.Sockets;
using ELRETRA.DeviceConnector.Core.Client;
using Xunit;

namespace ELRETRA.DeviceConnector.Core.Tests;

public class ClientTests
{
    [Theory]
    [InlineData(401)]
    [InlineData(407)]
    [InlineData(512)]
    [InlineData(500)]
    public async Task A_failing_status_reaches_the_caller_as_ApiException_StatusCode(int status)
    {
        // The handler answers only the exact key "POST /api/connector/connect"; any other method
        // or path gets an empty 200, so a client using a wrong route would not see this status.
        var handler = new RecordingHandler().Answer("POST /api/connector/connect", """{"error":"x"}""", (HttpStatusCode)status);

        var exception = await Assert.ThrowsAsync<ApiException>(() => handler.Client.ConnectConnectorAsync(new ConnectorConnectRequest()));

        Assert.Equal(status, exception.StatusCode);
        Assert.Equal("""{"error":"x"}""", exception.Response);
    }

    /// <summary>
    /// Once Initialize runs the token is the fixed "key-1", which the key header is compared with
    /// below.
    /// </summary>
    private class KeyProvider : IAuthorizationKeyProvider
    {
        public string Token { get; private set; } = null!;
        public bool IsCreated { get; private set; }

        public void Initialize() => (Token, IsCreated) = ("key-1", true);
    }

    private class NamedConnector(string name) : Connector
    {
        public override string GenerateName() => name;
    }

    [Fact]
    public async Task The_built_client_sends_the_connector_identity_with_each_request()
    {
        // Binding port 0 makes the OS pick a free port; the probe is stopped at once so
        // HttpListener can register that port as its prefix.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        var config = new ConnectorConfig { WebAPIUrl = $"http://127.0.0.1:{port}" };
        var client = ConnectorClientBuilder.Build(IPAddress.Loopback, new NamedConnector("Zoë's tablet"), config, new KeyProvider());

        // The call is not awaited here because it can only finish after the listener below accepts
        // the request and writes a response.
        var call = client.ConnectConnectorAsync(new ConnectorConnectRequest { UniqueName = "Zoë's tablet" });
        var context = await listener.GetContextAsync();
        var headers = context.Request.Headers;
        context.Response.ContentType = "application/json";
        // The body sets isAuthorized to true, so the awaited result shows the client read the JSON
        // answer.
        await context.Response.OutputStream.WriteAsync("""{"isAuthorized":true}"""u8.ToArray());
        context.Response.Close();

        Assert.True((await call).IsAuthorized);
        Assert.Equal("/api/connector/connect", context.Request.Url!.AbsolutePath);
        Assert.Equal("key-1", headers[ConnectorClientBuilder.KeyHeader]);
        // Unescaping lets the check pass whether the non-ASCII name arrives percent-encoded or as
        // plain text.
        Assert.Equal("Zoë's tablet", Uri.UnescapeDataString(headers[ConnectorClientBuilder.NameHeader]!));
        Assert.Equal("127.0.0.1", headers[ConnectorClientBuilder.IpHeader]);
        // Only the header's presence is checked, since its value is not fixed by anything the test
        // passes in.
        Assert.NotNull(headers[ConnectorClientBuilder.MacHeader]);
        Assert.Equal(ConnectorPlatformIndentifier.Current, headers[ConnectorClientBuilder.PlatformHeader]);
    }
}
