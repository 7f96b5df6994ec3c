// Stand-in for the TELROZO Link server: its state (users, connectors and their devices, server
// settings) as loaded from the state file, changed by what the connector sends, and what it received.
using System.Text.Json.Nodes;

namespace TelrozoLinkServer;

public class ServerState
{
    /// <summary>
    /// The device resources the connector reads, with what a GET answers when the device's entry in
    /// the state file does not hold it (a MiraVo "sight/..." command: none, no content).
    /// </summary>
    public static readonly Dictionary<string, string?> DeviceResources = new()
    {
        ["configuration"] = """{"configuration":{}}""",
        ["comments"] = """{"comments":[],"needUpdate":false,"needClearList":false}""",
        ["operators"] = """{"operators":[],"needUpdate":false,"needClearList":false}""",
        ["patients"] = """{"patients":[],"needUpdate":false,"needClearList":false}""",
        ["materials/qc/hemo-control"] = """{"qcMaterials":null,"needUpdate":false}""",
        ["materials/test/hemo-control"] = """{"testMaterials":null,"needUpdate":false}""",
        ["materials/qc/quo"] = """{"qcMaterials":[],"needClearList":false}""",
        ["materials/test/quo"] = """{"testMaterials":[],"needClearList":false}""",
        ["unlock-status"] = """{"status":"Unlocked"}""",
        ["sight/qcs"] = null,
        ["sight/reference-ranges"] = null,
        ["sight/clear-operators"] = null,
        ["sight/clear-results"] = null,
        ["sight/lockout-with-reason"] = null,
        ["sight/reset-config"] = null,
        ["sight/reset-reference-ranges"] = null,
        ["sight/release-vendor-lockout"] = null,
    };

    /// <summary>
    /// The connector's lists copied into each sync answer; the lists are never null there.
    /// </summary>
    private static readonly string[] SyncLists =
    {
        "connectedDevices", "quickSearchDevices", "autoReconnectDevices", "searchDevices", "logsRequests",
        "actions", "diaspectConfigRequests", "lisPatientsResultsToSend", "lisQCResultsToSend", "ordersToCancel",
    };

    private static readonly string[] SyncValues = { "zones", "tcpStartPort", "tcpPortRange", "logLevel", "hisSettings", "lisSettings" };

    private readonly object _lock = new();
    private readonly JsonObject _state;
    private readonly JsonObject _received = new();
    private readonly Dictionary<string, JsonObject> _lastConnections = new();
    private readonly Dictionary<string, int> _failedLogins = new();
    private readonly string _instanceId = Guid.NewGuid().ToString();
    private int _lastTestId;

    public ServerState(JsonObject state)
    {
        _state = state;
        BackupInProgress = state["backupInProgress"]?.GetValue<bool>() ?? false;
    }

    public bool BackupInProgress { get; set; }

    private JsonArray Connectors => (JsonArray)(_state["connectors"] ??= new JsonArray());

    private JsonObject Devices => (JsonObject)(_state["devices"] ??= new JsonObject());

    /// <summary>
    /// Each failed attempt counts against the user; at the last one the answer warns, and after
    /// maxLoginAttempts failures the user stays locked out.
    /// </summary>
    public string Login(string? username, string? password)
    {
        lock (_lock)
        {
            var maxAttempts = _state["maxLoginAttempts"]?.GetValue<int>() ?? 3;
            var key = username ?? string.Empty;
            _failedLogins.TryGetValue(key, out var failed);
            string status;
            if (failed >= maxAttempts)
            {
                status = "TooManyFailedAttempts";
            }
            else if (_state["users"]?.AsArray().Any(u => (string?)u?["username"] == username && (string?)u?["password"] == password) == true)
            {
                _failedLogins.Remove(key);
                status = "Success";
            }
            else
            {
                _failedLogins[key] = ++failed;
                status = failed >= maxAttempts ? "TooManyFailedAttempts"
                    : failed == maxAttempts - 1 ? "OneAttemptRemaining"
                    : "InvalidCredentials";
            }

            Record("logins", new JsonObject { ["username"] = username, ["status"] = status });
            return status;
        }
    }

    /// <summary>
    /// An unknown connector is registered unverified, waiting for an administrator. A version other
    /// than the required one is answered with that version; an unverified connector with an empty one.
    /// </summary>
    public JsonObject Connect(string name, string? version)
    {
        lock (_lock)
        {
            var connector = Connector(name);
            if (connector == null)
            {
                connector = new JsonObject { ["name"] = name, ["verified"] = false };
                Connectors.Add(connector);
            }

            var requiredVersion = (string?)_state["requiredVersion"] ?? string.Empty;
            var outdated = requiredVersion != string.Empty && requiredVersion != version;
            var verified = (bool?)connector["verified"] == true;
            return new JsonObject
            {
                ["instanceId"] = _instanceId,
                ["isAuthorized"] = verified && !outdated,
                ["systemVersion"] = outdated ? requiredVersion : string.Empty,
            };
        }
    }

    public bool IsVerified(string name)
    {
        lock (_lock)
        {
            return (bool?)Connector(name)?["verified"] == true;
        }
    }

    public JsonObject Sync(string name)
    {
        lock (_lock)
        {
            var connector = Connector(name)!;
            var sync = new JsonObject();
            foreach (var key in SyncLists)
            {
                sync[key] = connector[key]?.DeepClone() ?? new JsonArray();
            }

            foreach (var key in SyncValues.Where(k => connector[k] != null))
            {
                sync[key] = connector[key]!.DeepClone();
            }

            // The device lists the connector last reported.
            _lastConnections.TryGetValue(name, out var connections);
            sync["searching"] = ConnectorDevices(connections?["searching"]);
            sync["connected"] = ConnectorDevices(connections?["connectedDevices"]);
            sync["disconnected"] = ConnectorDevices(connections?["disconnectedDevices"]);
            return sync;
        }
    }

    /// <summary>
    /// A device the connector reports connected while it is to be searched for is kept: from then on it is listed
    /// under connectedDevices, with the reported connection's unique name and the search's transport.
    /// </summary>
    public void UpdateConnections(string name, JsonObject connections)
    {
        lock (_lock)
        {
            _lastConnections[name] = connections;
            Record("connections", connections.DeepClone());
            var connector = Connector(name)!;
            foreach (var device in connections["connectedDevices"]?.AsArray() ?? new JsonArray())
            {
                foreach (var list in new[] { "searchDevices", "quickSearchDevices" })
                {
                    var searches = connector[list]?.AsArray();
                    foreach (var search in searches?.Where(s => (int?)s?["deviceId"] == (int?)device?["id"]).ToList() ?? new())
                    {
                        searches!.Remove(search);
                        ((JsonArray)(connector["connectedDevices"] ??= new JsonArray())).Add(new JsonObject
                        {
                            ["deviceId"] = search!["deviceId"]?.DeepClone(),
                            ["connectionUniqueName"] = device!["connection"]?.DeepClone(),
                            ["transport"] = search["transport"]?.DeepClone(),
                        });
                    }
                }
            }
        }
    }

    /// <summary>
    /// An uploaded log answers the connector's requests of that user.
    /// </summary>
    public void LogsUploaded(string name, JsonObject upload)
    {
        lock (_lock)
        {
            Record("logs", upload);
            var requests = Connector(name)?["logsRequests"]?.AsArray();
            foreach (var request in requests?.Where(r => r?["userId"]?.ToString() == upload["userId"]?.ToString()).ToList() ?? new())
            {
                requests!.Remove(request);
            }
        }
    }

    /// <summary>
    /// Keeps a result (or QC result) of one of the connector's devices and gives it a test id.
    /// </summary>
    public JsonObject SaveResult(string name, int deviceId, JsonObject value, bool qc)
    {
        lock (_lock)
        {
            if (!IsConnectorDevice(Connector(name)!, deviceId))
            {
                return new JsonObject { ["testId"] = 0, ["status"] = "DeviceNotFound" };
            }

            var testId = ++_lastTestId;
            Record(qc ? "qcResults" : "results", new JsonObject { ["testId"] = testId, ["deviceId"] = deviceId, ["value"] = value });
            return new JsonObject { ["testId"] = testId, ["status"] = qc ? "QcValueSaved" : "ValueSaved" };
        }
    }

    /// <summary>
    /// The results and QC results kept for the device, with their glucose and lactate values.
    /// </summary>
    public JsonArray Tests(int deviceId)
    {
        lock (_lock)
        {
            var tests = new JsonArray();
            foreach (var result in Kind("results").Concat(Kind("qcResults")).Where(r => (int?)r?["deviceId"] == deviceId))
            {
                var value = result!["value"]!;
                var biosen = value["biosenCLineValue"] ?? value["biosenCLine"];
                var results = new JsonArray();
                AddResult(results, "Glucose", biosen?["glucoseValue"]);
                AddResult(results, "Lactate", biosen?["lactateValue"]);
                tests.Add(new JsonObject
                {
                    ["testTime"] = value["completeTestDate"]?.DeepClone(),
                    ["position"] = value["position"]?.DeepClone(),
                    ["specimenType"] = value["specimenType"]?.DeepClone(),
                    ["results"] = results,
                });
            }

            return tests;
        }
    }

    public JsonObject SetLock(int deviceId, string status)
    {
        lock (_lock)
        {
            if (Devices[deviceId.ToString()] is not JsonObject device)
            {
                return new JsonObject { ["status"] = "NotFound" };
            }

            device["unlock-status"] = new JsonObject { ["status"] = status };
            Record("locks", new JsonObject { ["deviceId"] = deviceId, ["status"] = status });
            return new JsonObject { ["status"] = "Success" };
        }
    }

    /// <summary>
    /// The device's entry for the resource, or its default. A pending "sight/..." command is handed
    /// out once; reading the configuration answers the device's pending configuration request.
    /// </summary>
    public JsonNode? DeviceResource(int deviceId, string resource)
    {
        lock (_lock)
        {
            var device = Devices[deviceId.ToString()] as JsonObject;
            var node = device?[resource]?.DeepClone();
            if (resource.StartsWith("sight/"))
            {
                device?.Remove(resource);
                return node;
            }

            if (resource == "configuration")
            {
                foreach (var connector in Connectors)
                {
                    var requests = connector?["diaspectConfigRequests"]?.AsArray();
                    foreach (var request in requests?.Where(r => (int?)r?["deviceId"] == deviceId).ToList() ?? new())
                    {
                        requests!.Remove(request);
                    }
                }
            }

            if (node == null && DeviceResources[resource] is { } json)
            {
                node = JsonNode.Parse(json)!;
                // Operator and patient limits depend on the device type.
                if (resource is "operators" or "patients" && device?["deviceType"] != null)
                {
                    node["deviceType"] = device?["deviceType"]?.DeepClone();
                }
            }

            return node;
        }
    }

    /// <summary>
    /// Removes from the connector's list the entries the connector has passed on to the LIS.
    /// </summary>
    public void Drain(string name, string list, string idKey, JsonArray ids)
    {
        lock (_lock)
        {
            Record(list + "Done", ids.DeepClone());
            var entries = Connector(name)?[list]?.AsArray();
            var done = ids.Select(i => i?.ToString()).ToHashSet();
            foreach (var entry in entries?.Where(e => done.Contains(e?[idKey]?.ToString())).ToList() ?? new())
            {
                entries!.Remove(entry);
            }
        }
    }

    public void Record(string kind, JsonNode? node)
    {
        lock (_lock)
        {
            Kind(kind).Add(node);
        }
    }

    public JsonObject Received()
    {
        lock (_lock)
        {
            return (JsonObject)_received.DeepClone();
        }
    }

    private JsonArray Kind(string kind) => (JsonArray)(_received[kind] ??= new JsonArray());

    private JsonObject? Connector(string name) => Connectors.OfType<JsonObject>().FirstOrDefault(c => (string?)c["name"] == name);

    private static bool IsConnectorDevice(JsonObject connector, int deviceId)
        => new[] { "connectedDevices", "quickSearchDevices", "autoReconnectDevices", "searchDevices" }
            .Any(list => connector[list]?.AsArray().Any(d => (int?)d?["deviceId"] == deviceId) == true);

    private JsonArray ConnectorDevices(JsonNode? reported)
    {
        var devices = new JsonArray();
        foreach (var device in reported?.AsArray() ?? new JsonArray())
        {
            devices.Add(new JsonObject { ["deviceName"] = Devices[device?["id"]?.ToString() ?? string.Empty]?["name"]?.DeepClone() });
        }

        return devices;
    }

    private static void AddResult(JsonArray results, string type, JsonNode? value)
    {
        if (value != null)
        {
            results.Add(new JsonObject { ["type"] = type, ["value"] = value.DeepClone() });
        }
    }
}
