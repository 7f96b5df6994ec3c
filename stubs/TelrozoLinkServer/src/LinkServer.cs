// Stand-in for the TELROZO Link server, which cannot be had here. It serves every route that
// ELRETRA.DeviceConnector.Core's ConnectorClient calls (under /api/connector, identity in the
// X-Connector-* headers) and the /api/self/login and /api/self/logout routes of the mobile app's
// LoginWebClient. It answers from the state loaded from the JSON file named by --state (see
// sample-state.json) and from what it receives; GET /stub/received lists what it received.
using System.IO.Compression;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace TelrozoLinkServer;

public static class LinkServer
{
    /// <summary>
    /// The server's own "restore from backup in progress" status.
    /// </summary>
    private const int BackupInProgress = 512;

    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var statePath = builder.Configuration["state"]
            ?? throw new ArgumentException("Name the state file: --state <file.json>");
        var state = new ServerState(JsonNode.Parse(File.ReadAllText(statePath))!.AsObject());
        builder.Services.AddSingleton(state);

        var app = builder.Build();
        app.Use(async (context, next) =>
        {
            // Every API route answers 512 while a restore from backup is in progress.
            if (state.BackupInProgress && context.Request.Path.StartsWithSegments("/api"))
            {
                context.Response.StatusCode = BackupInProgress;
            }
            else
            {
                await next();
            }

            Console.WriteLine($"{context.Request.Method} {context.Request.Path}{context.Request.QueryString} [{ConnectorName(context)}] -> {context.Response.StatusCode}");
        });

        MapLogin(app, state);
        MapConnector(app.MapGroup("/api/connector"), state);

        app.MapGet("/stub/received", () => Json(state.Received()));
        return app;
    }

    private static string ConnectorName(HttpContext context)
        => Uri.UnescapeDataString(context.Request.Headers["X-Connector-Name"].ToString());

    private static void MapLogin(WebApplication app, ServerState state)
    {
        app.MapPost("/api/self/login", async (HttpRequest request) =>
        {
            var body = await JsonNode.ParseAsync(request.Body);
            var status = state.Login(body?["username"]?.GetValue<string>(), body?["password"]?.GetValue<string>());
            return Results.Json(new { status });
        });
        app.MapPost("/api/self/logout", () =>
        {
            state.Record("logouts", new JsonObject());
            return Results.Ok();
        });
    }

    private static void MapConnector(RouteGroupBuilder api, ServerState state)
    {
        api.MapPost("/connect", async (HttpContext context) =>
        {
            var body = await ReadBody(context);
            return Json(state.Connect(ConnectorName(context), body?["version"]?.GetValue<string>()));
        });

        // Every other route needs a connector an administrator has verified.
        var verified = api.MapGroup("").AddEndpointFilter(async (context, next) =>
            state.IsVerified(ConnectorName(context.HttpContext)) ? await next(context) : Results.Unauthorized());

        verified.MapPost("/sync", (HttpContext context) => Json(state.Sync(ConnectorName(context))));
        verified.MapPost("/connections", async (HttpContext context) =>
        {
            state.UpdateConnections(ConnectorName(context), (await ReadBody(context))!.AsObject());
            return Results.Ok();
        });
        verified.MapPost("/logs", async (HttpContext context) =>
        {
            var form = await context.Request.ReadFormAsync();
            var file = form.Files["file"];
            var entries = new JsonArray();
            if (file != null)
            {
                using var zip = new ZipArchive(file.OpenReadStream(), ZipArchiveMode.Read);
                foreach (var entry in zip.Entries)
                {
                    entries.Add(entry.FullName);
                }
            }

            state.LogsUploaded(ConnectorName(context), new JsonObject
            {
                ["connectorName"] = form["connectorName"].ToString(),
                ["userId"] = form["userId"].ToString(),
                ["fileName"] = file?.FileName,
                ["entries"] = entries,
            });
            return Results.Ok();
        });
        verified.MapPost("/devices/mismatch-type", (HttpContext context) => Recorded(state, "mismatchTypes", context));

        verified.MapPost("/devices/{id:int}/results", async (int id, HttpContext context) =>
            Json(state.SaveResult(ConnectorName(context), id, (await ReadBody(context))!.AsObject(), qc: false)));
        verified.MapPost("/devices/{id:int}/qc-results", async (int id, HttpContext context) =>
            Json(state.SaveResult(ConnectorName(context), id, (await ReadBody(context))!.AsObject(), qc: true)));
        verified.MapPost("/devices/{id:int}/info", (int id, HttpContext context) => Recorded(state, "deviceInfo", context, id));
        verified.MapPost("/devices/{id:int}/alerts", (int id, HttpContext context) => Recorded(state, "alerts", context, id));
        verified.MapGet("/devices/{id:int}/tests", (int id) => Json(state.Tests(id)));
        verified.MapPost("/devices/{id:int}/lock", (int id) => Json(state.SetLock(id, "Locked")));
        verified.MapPost("/devices/{id:int}/unlock", (int id) =>
        {
            state.SetLock(id, "Unlocked");
            return Results.Ok();
        });
        // Configuration, comments, operators, patients, materials, unlock status and the pending
        // MiraVo ("sight/...") commands are read from the device's entry in the state file.
        foreach (var resource in ServerState.DeviceResources.Keys)
        {
            verified.MapGet($"/devices/{{id:int}}/{resource}", (int id) =>
                state.DeviceResource(id, resource) is { } node ? Json(node) : Results.NoContent());
        }

        verified.MapPost("/hl7/patients", (HttpContext context) => Recorded(state, "hl7Patients", context));
        verified.MapPost("/hl7/orders", (HttpContext context) => Recorded(state, "hl7Orders", context));
        verified.MapPost("/hl7/orders/cancelled", async (HttpContext context) =>
        {
            state.Drain(ConnectorName(context), "ordersToCancel", "orderLisId", (await ReadBody(context))!.AsArray());
            return Results.Ok();
        });
        verified.MapPost("/lis/sent-tests", async (HttpContext context) =>
        {
            state.Drain(ConnectorName(context), "lisPatientsResultsToSend", "testId", (await ReadBody(context))!.AsArray());
            return Results.Ok();
        });
        verified.MapPost("/lis/sent-qc-tests", async (HttpContext context) =>
        {
            state.Drain(ConnectorName(context), "lisQCResultsToSend", "testId", (await ReadBody(context))!.AsArray());
            return Results.Ok();
        });
    }

    private static async Task<JsonNode?> ReadBody(HttpContext context)
        => context.Request.ContentLength == 0 ? null : await JsonNode.ParseAsync(context.Request.Body);

    private static readonly JsonSerializerOptions Output = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    private static IResult Json(JsonNode node) => Results.Text(node.ToJsonString(Output), "application/json");

    /// <summary>
    /// Keeps the body (with the query, connector and device) in the list of its kind.
    /// </summary>
    private static async Task Recorded(ServerState state, string kind, HttpContext context, int? deviceId = null)
    {
        var record = new JsonObject
        {
            ["connector"] = ConnectorName(context),
            ["deviceId"] = deviceId,
            ["query"] = context.Request.QueryString.ToString(),
            ["body"] = await ReadBody(context),
        };
        state.Record(kind, record);
    }
}
