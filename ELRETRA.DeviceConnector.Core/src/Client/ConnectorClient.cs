/*
 * Wraps the connector HTTP API. Each public method names an HTTP method, a route under the base
 * URL and an optional body, and passes them to SendAsync. SendAsync builds the request, sends it
 * with the caller's HttpClient and its default headers, and turns the reply into the typed result.
 * JSON bodies and replies share one serializer setup, while UploadLogsAsync builds multipart
 * content that goes out unchanged. Routes whose reply is not read use object as the result type,
 * so awaiting them only tells success from an ApiException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using Solrilor.Soldatia.Protocol.POCT1_A2.ExternalData.MiraVo;

namespace ELRETRA.DeviceConnector.Core.Client
{
    /// <summary>
    /// Client of the TELROZO Link connector API. Every route lies under "api/connector" of the base
    /// URL; bodies are JSON in camelCase with enums as strings and NodaTime values in ISO form. Any
    /// non-success status throws an <see cref="ApiException"/> carrying that status.
    /// </summary>
    public partial class ConnectorClient
    {
        /// <summary>
        /// Joined to the base URL with exactly one slash between them: a base that ends in "/" and
        /// one that does not both give base + "/api/connector/sync" for the route "sync".
        /// </summary>
        private const string Root = "api/connector/";

        /// <summary>
        /// Built once and shared by every instance; the same settings write request bodies and read
        /// replies, so both directions use camelCase names and string enums.
        /// </summary>
        private static readonly JsonSerializerSettings _settings = CreateSerializerSettings();
        private readonly string _baseUrl;
        /// <summary>
        /// Never disposed here: whoever creates the client owns the HttpClient, and the default
        /// headers set on it, such as the connector name, go out with every request.
        /// </summary>
        private readonly HttpClient _httpClient;

        public ConnectorClient(string baseUrl, HttpClient httpClient)
        {
            _baseUrl = baseUrl;
            _httpClient = httpClient;
        }

        private static JsonSerializerSettings CreateSerializerSettings()
        {
            // CamelCaseNamingStrategy lowercases the leading capitals of each property name, so
            // "UniqueName" goes out as "uniqueName" and "TcpStartPort" is read from
            // "tcpStartPort".
            var settings = new JsonSerializerSettings
            {
                ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() },
            };
            // Enums are written and read by member name, not by number; a name in a reply that the
            // local enum lacks fails deserialisation and ends as an ApiException.
            settings.Converters.Add(new StringEnumConverter());
            // Adds converters for the NodaTime types used by the bodies, and zone ids are looked
            // up in the TZDB provider.
            settings.ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
            return settings;
        }

        public Task<ConnectConnectorResponse> ConnectConnectorAsync(ConnectorConnectRequest body)
            => SendAsync<ConnectConnectorResponse>(HttpMethod.Post, "connect", body);

        public Task<SyncConnectorModel> PostSyncSignalAsync(SyncConnectorRequest body)
            => SendAsync<SyncConnectorModel>(HttpMethod.Post, "sync", body);

        public Task UpdateConnectionsAsync(ConnectionsStatusRequest body)
            => SendAsync<object>(HttpMethod.Post, "connections", body);

        public Task UploadLogsAsync(FileParameter file, string connectorName, string userId)
        {
            // The body has three parts: the file under "file" and two text fields. A null content
            // type falls back to application/octet-stream, a null file name to "file", and a null
            // connector name or user id to an empty string.
            var content = new MultipartFormDataContent();
            var fileContent = new StreamContent(file.Data);
            fileContent.Headers.ContentType = MediaTypeHeaderValue.Parse(file.ContentType ?? "application/octet-stream");
            content.Add(fileContent, "file", file.FileName ?? "file");
            content.Add(new StringContent(connectorName ?? string.Empty), "connectorName");
            content.Add(new StringContent(userId ?? string.Empty), "userId");
            // Passed as HttpContent, so SendAsync sends it as it is and does not turn it into
            // JSON.
            return SendAsync<object>(HttpMethod.Post, "logs", content);
        }

        public Task RegisterMismatchDeviceTypeAsync(RegisterMismatchTypeRequest body)
            => SendAsync<object>(HttpMethod.Post, "devices/mismatch-type", body);

        /// <summary>
        /// Example: deviceId 12 posts the TestValue as JSON to base +
        /// "/api/connector/devices/12/results".
        /// </summary>
        public Task<SaveValueResult> SaveResultAsync(int deviceId, TestValue body)
            => SendAsync<SaveValueResult>(HttpMethod.Post, $"devices/{deviceId}/results", body);

        public Task<QCValueAddResult> SaveQCResultAsync(int deviceId, QCTestValueRequest body)
            => SendAsync<QCValueAddResult>(HttpMethod.Post, $"devices/{deviceId}/qc-results", body);

        public Task SaveDeviceInfoAsync(int deviceId, DeviceInfoRequest body)
            => SendAsync<object>(HttpMethod.Post, $"devices/{deviceId}/info", body);

        /// <summary>
        /// An empty reply gives null here, not an empty collection.
        /// </summary>
        public Task<ICollection<ConnectorTest>> GetConnectorTestsAsync(int deviceId)
            => SendAsync<ICollection<ConnectorTest>>(HttpMethod.Get, $"devices/{deviceId}/tests");

        public Task SaveAlertsAsync(int deviceId, IEnumerable<DeviceAlert> body)
            => SendAsync<object>(HttpMethod.Post, $"devices/{deviceId}/alerts", body);

        public Task<DeviceConfigurationResponse> GetConfigurationAsync(int deviceId)
            => SendAsync<DeviceConfigurationResponse>(HttpMethod.Get, $"devices/{deviceId}/configuration");

        public Task<DeviceCommentsResponse> GetCommentsAsync(int deviceId)
            => SendAsync<DeviceCommentsResponse>(HttpMethod.Get, $"devices/{deviceId}/comments");

        public Task<DeviceOperatorsResponse> GetOperatorsAsync(int deviceId)
            => SendAsync<DeviceOperatorsResponse>(HttpMethod.Get, $"devices/{deviceId}/operators");

        public Task<DevicePatientsResponse> GetPatientsAsync(int deviceId)
            => SendAsync<DevicePatientsResponse>(HttpMethod.Get, $"devices/{deviceId}/patients");

        public Task<QCMaterialsForHCResponse> GetQCMaterialsForHCAsync(int deviceId)
            => SendAsync<QCMaterialsForHCResponse>(HttpMethod.Get, $"devices/{deviceId}/materials/qc/hemo-control");

        public Task<TestMaterialsForHCResponse> GetTestMaterialsForHCAsync(int deviceId)
            => SendAsync<TestMaterialsForHCResponse>(HttpMethod.Get, $"devices/{deviceId}/materials/test/hemo-control");

        public Task<QCMaterialsForQuoResponse> GetQCMaterialsForQuoAsync(int deviceId)
            => SendAsync<QCMaterialsForQuoResponse>(HttpMethod.Get, $"devices/{deviceId}/materials/qc/quo");

        public Task<TestMaterialsForQuoResponse> GetTestMaterialsForQuoAsync(int deviceId)
            => SendAsync<TestMaterialsForQuoResponse>(HttpMethod.Get, $"devices/{deviceId}/materials/test/quo");

        /// <summary>
        /// Lock and unlock post no body at all, because SendAsync leaves Content null when body is
        /// null.
        /// </summary>
        public Task<LockDeviceResponse> LockDeviceAsync(int deviceId)
            => SendAsync<LockDeviceResponse>(HttpMethod.Post, $"devices/{deviceId}/lock");

        public Task UnlockDeviceAsync(int deviceId)
            => SendAsync<object>(HttpMethod.Post, $"devices/{deviceId}/unlock");

        public Task<UnlockDeviceStatusResponse> GetUnlockStatusAsync(int deviceId)
            => SendAsync<UnlockDeviceStatusResponse>(HttpMethod.Get, $"devices/{deviceId}/unlock-status");

        // The MiraVo ("Sight") commands the server holds for a device; no content means none is pending.
        public Task<PoctSightQCs> GetSightQCsAsync(int deviceId)
            => SendAsync<PoctSightQCs>(HttpMethod.Get, $"devices/{deviceId}/sight/qcs");

        public Task<PoctSightReferenceRanges> GetSightReferenceRangesAsync(int deviceId)
            => SendAsync<PoctSightReferenceRanges>(HttpMethod.Get, $"devices/{deviceId}/sight/reference-ranges");

        public Task<PoctSightClearOperators> GetSightClearOperatorsAsync(int deviceId)
            => SendAsync<PoctSightClearOperators>(HttpMethod.Get, $"devices/{deviceId}/sight/clear-operators");

        public Task<PoctSightClearAllResults> GetSightClearResultsAsync(int deviceId)
            => SendAsync<PoctSightClearAllResults>(HttpMethod.Get, $"devices/{deviceId}/sight/clear-results");

        public Task<PoctSightLockoutWithReason> GetSightLockoutWithReasonAsync(int deviceId)
            => SendAsync<PoctSightLockoutWithReason>(HttpMethod.Get, $"devices/{deviceId}/sight/lockout-with-reason");

        public Task<PoctSightResetConfig> GetSightResetConfigAsync(int deviceId)
            => SendAsync<PoctSightResetConfig>(HttpMethod.Get, $"devices/{deviceId}/sight/reset-config");

        public Task<PoctSightResetRegerenceRanges> GetSightResetReferenceRangesAsync(int deviceId)
            => SendAsync<PoctSightResetRegerenceRanges>(HttpMethod.Get, $"devices/{deviceId}/sight/reset-reference-ranges");

        public Task<PoctSightReleaseVendorLockout> GetSightReleaseVendorLockoutAsync(int deviceId)
            => SendAsync<PoctSightReleaseVendorLockout>(HttpMethod.Get, $"devices/{deviceId}/sight/release-vendor-lockout");

        /// <summary>
        /// The reason goes into the query string by its enum member name through string
        /// interpolation, not through the JSON settings; the patients go in the body as a JSON
        /// array.
        /// </summary>
        public Task ReceivePatientsFromLisAndHisAsync(IEnumerable<ReceivedPatient> body, PatientHl7UpdateReason reason, int invokerId)
            => SendAsync<object>(HttpMethod.Post, $"hl7/patients?reason={reason}&invokerId={invokerId}", body);

        public Task SaveOrdersFromHl7Async(ReceivedOrderRequest body)
            => SendAsync<object>(HttpMethod.Post, "hl7/orders", body);

        /// <summary>
        /// The order ids are posted as a bare JSON array of strings.
        /// </summary>
        public Task SaveCancelledOrdersAsync(IEnumerable<string> orderLisIds)
            => SendAsync<object>(HttpMethod.Post, "hl7/orders/cancelled", orderLisIds);

        public Task UpdateSentToLisTestsStatusAsync(IEnumerable<int> testIds)
            => SendAsync<object>(HttpMethod.Post, "lis/sent-tests", testIds);

        public Task UpdateSentToLisQCTestsStatusAsync(IEnumerable<int> testIds)
            => SendAsync<object>(HttpMethod.Post, "lis/sent-qc-tests", testIds);

        /// <summary>
        /// The body can be null (no content), ready HttpContent (sent unchanged) or any other
        /// object (written as UTF-8 JSON). Returns default(T) for an empty reply and throws
        /// ApiException for a non-success status or a reply that does not parse as T.
        /// </summary>
        private async Task<T> SendAsync<T>(HttpMethod method, string route, object body = null)
        {
            using var request = new HttpRequestMessage(method, _baseUrl.TrimEnd('/') + "/" + Root + route);
            // Every call asks for JSON, including those whose reply is not read.
            request.Headers.Accept.Add(MediaTypeWithQualityHeaderValue.Parse("application/json"));
            request.Content = body switch
            {
                null => null,
                HttpContent content => content,
                _ => new StringContent(JsonConvert.SerializeObject(body, _settings), Encoding.UTF8, "application/json"),
            };

            // ResponseHeadersRead returns once the headers arrive. The next line then reads the
            // whole body as text before the status check, so an error body is kept for the
            // exception.
            using var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);
            var responseText = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                throw new ApiException("The HTTP status code of the response was not expected (" + (int)response.StatusCode + ").", (int)response.StatusCode, responseText, null);
            }

            // Whitespace counts as empty: a reply of only spaces gives null for classes, or 0 and
            // false for value types, and the deserialiser is never called.
            if (string.IsNullOrWhiteSpace(responseText))
            {
                return default;
            }

            try
            {
                return JsonConvert.DeserializeObject<T>(responseText, _settings);
            }
            catch (JsonException exception)
            {
                // The status here is a success code; the inner JsonException holds the parse
                // detail, which sets this case apart from a request the server rejected.
                throw new ApiException("Could not deserialize the response body.", (int)response.StatusCode, responseText, exception);
            }
        }
    }

    public partial class ApiException : Exception
    {
        /// <summary>
        /// The HTTP status as a number, for example 404 for Not Found.
        /// </summary>
        public int StatusCode { get; }

        /// <summary>
        /// The full reply text, or null; the message holds at most its first 512 characters.
        /// </summary>
        public string Response { get; }

        /// <summary>
        /// Example: a 2000-character error body shows only its first 512 characters in Message,
        /// after a "Status: 500" line; a null body shows "(null)".
        /// </summary>
        public ApiException(string message, int statusCode, string response, Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + (response == null ? "(null)" : response.Substring(0, Math.Min(response.Length, 512))), innerException)
        {
            StatusCode = statusCode;
            Response = response;
        }
    }

    public partial class FileParameter
    {
        public FileParameter(Stream data, string fileName, string contentType)
        {
            Data = data;
            FileName = fileName;
            ContentType = contentType;
        }

        /// <summary>
        /// UploadLogsAsync wraps this stream in the multipart content, and it is read from its
        /// current position onward when the request goes out.
        /// </summary>
        public Stream Data { get; }

        public string FileName { get; }

        /// <summary>
        /// May be null, and UploadLogsAsync then labels the part application/octet-stream; any
        /// other value goes through MediaTypeHeaderValue.Parse, which throws on malformed text.
        /// </summary>
        public string ContentType { get; }
    }
}
