using System.Net;
using System.Text;
using ELRETRA.DeviceConnector.Core.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ELRETRA.DeviceConnector.Core.Tests;

/// <summary>
/// Plays the server for a ConnectorClient: records each request (method, path with query, JSON body)
/// and answers with the JSON given for "METHOD path", or an empty 200.
/// </summary>
public class RecordingHandler : HttpMessageHandler
{
    private readonly Dictionary<string, (HttpStatusCode Status, string Json)> _answers = new();

    public List<(string Method, string Path, JToken? Body)> Requests { get; } = new();

    public ConnectorClient Client => new("http://server", new HttpClient(this));

    public RecordingHandler Answer(string request, string json, HttpStatusCode status = HttpStatusCode.OK)
    {
        _answers[request] = (status, json);
        return this;
    }

    public (string Method, string Path, JToken? Body) Single(string method, string path)
        => Xunit.Assert.Single(Requests, r => r.Method == method && r.Path == path);

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        var text = request.Content == null ? null : await request.Content.ReadAsStringAsync(cancellationToken);
        var path = request.RequestUri!.PathAndQuery;
        lock (Requests)
        {
            Requests.Add((request.Method.Method, path, string.IsNullOrEmpty(text) ? null : Parse(text)));
        }

        var (status, json) = _answers.TryGetValue($"{request.Method.Method} {path}", out var answer) ? answer : (HttpStatusCode.OK, "");
        return new HttpResponseMessage(status) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
    }

    /// <summary>
    /// Dates stay the ISO text the client wrote.
    /// </summary>
    private static JToken Parse(string json)
        => JToken.ReadFrom(new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None });
}
