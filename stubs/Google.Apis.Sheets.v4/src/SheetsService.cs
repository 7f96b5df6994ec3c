// Stand-in for Google.Apis.Sheets.v4 (the Google Sheets API client, not served here): only the members
// Solrilor.Languages calls. Each spreadsheet is kept in the local file <dir>/<spreadsheetId>.json,
// where <dir> is the environment variable GOOGLE_SHEETS_DIR or else <temp>/google-sheets, so an upload
// and a later download meet. The file maps each sheet title to its rows of cells, e.g.
// {"Mobile": [["Key", "English"], ["Client"], ["LogIn", "Log in"]]}; a spreadsheet with an empty
// sheet "Mobile" is made by writing {"Mobile": []}. As in Google Sheets, a missing spreadsheet or sheet
// is an error, values read back lose trailing empty cells and rows, and an empty range has no Values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;
using Google.Apis.Services;
using Google.Apis.Sheets.v4.Data;

namespace Google.Apis.Sheets.v4
{
    public class SheetsService
    {
        public static class Scope
        {
            public const string Spreadsheets = "https://www.googleapis.com/auth/spreadsheets";
        }

        /// <summary>
        /// The initializer is ignored in this stub: no credentials are checked and no HTTP client
        /// is built, whereas the real service takes its HTTP client and credentials from it.
        /// </summary>
        public SheetsService(BaseClientService.Initializer initializer)
        {
            Spreadsheets = new SpreadsheetsResource();
        }

        public virtual SpreadsheetsResource Spreadsheets { get; }
    }

    public abstract class SheetsRequest<TResponse>
    {
        public abstract TResponse Execute();

        /// <summary>
        /// Runs Execute synchronously on the calling thread and hands back a completed task,
        /// whereas the real client sends the request over HTTP asynchronously.
        /// </summary>
        public Task<TResponse> ExecuteAsync() => Task.FromResult(Execute());
    }

    public class SpreadsheetsResource
    {
        public virtual ValuesResource Values { get; } = new ValuesResource();

        public virtual GetRequest Get(string spreadsheetId) => new GetRequest(spreadsheetId);

        public class GetRequest(string spreadsheetId) : SheetsRequest<Spreadsheet>
        {
            public override Spreadsheet Execute() => new Spreadsheet
            {
                Sheets = SpreadsheetFile.Load(spreadsheetId).Select(s => new Sheet
                {
                    Properties = new SheetProperties
                    {
                        Title = s.Key,
                        // A new sheet's grid has 1000 rows and grows with what is written.
                        GridProperties = new GridProperties { RowCount = Math.Max(1000, s.Value.Count) }
                    }
                }).ToList()
            };
        }

        public class ValuesResource
        {
            public virtual GetRequest Get(string spreadsheetId, string range) => new GetRequest(spreadsheetId, range);

            public virtual ClearRequest Clear(ClearValuesRequest body, string spreadsheetId, string range)
                => new ClearRequest(spreadsheetId, range);

            public virtual UpdateRequest Update(ValueRange body, string spreadsheetId, string range)
                => new UpdateRequest(body, spreadsheetId, range);

            public class GetRequest(string spreadsheetId, string range) : SheetsRequest<ValueRange>
            {
                public override ValueRange Execute()
                {
                    var sheets = SpreadsheetFile.Load(spreadsheetId);
                    var (rows, a) = SpreadsheetFile.Find(sheets, range);
                    var values = new List<IList<object>>();
                    for (int r = a.Row1; r <= Math.Min(a.Row2, rows.Count - 1); r++)
                    {
                        var cells = rows[r].Skip(a.Col1).Take(a.Col2 - a.Col1 + 1).ToList();
                        while (cells.Count > 0 && cells[^1] == "") cells.RemoveAt(cells.Count - 1);
                        values.Add(cells.Cast<object>().ToList());
                    }
                    while (values.Count > 0 && values[^1].Count == 0) values.RemoveAt(values.Count - 1);
                    return new ValueRange { Values = values.Count == 0 ? null : values };
                }
            }

            public class ClearRequest(string spreadsheetId, string range) : SheetsRequest<ClearValuesResponse>
            {
                public override ClearValuesResponse Execute()
                {
                    var sheets = SpreadsheetFile.Load(spreadsheetId);
                    var (rows, a) = SpreadsheetFile.Find(sheets, range);
                    for (int r = a.Row1; r <= Math.Min(a.Row2, rows.Count - 1); r++)
                        for (int c = a.Col1; c <= Math.Min(a.Col2, rows[r].Count - 1); c++)
                            rows[r][c] = "";
                    SpreadsheetFile.Save(spreadsheetId, sheets);
                    return new ClearValuesResponse();
                }
            }

            public class UpdateRequest(ValueRange body, string spreadsheetId, string range) : SheetsRequest<UpdateValuesResponse>
            {
                /// <summary>
                /// Only RAW is offered here; the real enum also has USERENTERED, where input is
                /// parsed as if typed into the sheet, and an unspecified value.
                /// </summary>
                public enum ValueInputOptionEnum
                {
                    RAW
                }

                public virtual ValueInputOptionEnum? ValueInputOption { get; set; }

                public override UpdateValuesResponse Execute()
                {
                    if (ValueInputOption == null)
                        throw new GoogleApiException("sheets", "'valueInputOption' is required but not specified") { HttpStatusCode = HttpStatusCode.BadRequest };
                    var sheets = SpreadsheetFile.Load(spreadsheetId);
                    var (rows, a) = SpreadsheetFile.Find(sheets, range);
                    for (int i = 0; i < (body.Values?.Count ?? 0); i++)
                    {
                        while (rows.Count <= a.Row1 + i) rows.Add(new List<string>());
                        var row = rows[a.Row1 + i];
                        for (int j = 0; j < body.Values[i].Count; j++)
                        {
                            while (row.Count <= a.Col1 + j) row.Add("");
                            // RAW keeps the text as given; nothing is parsed as a number or formula.
                            row[a.Col1 + j] = Convert.ToString(body.Values[i][j]) ?? "";
                        }
                    }
                    SpreadsheetFile.Save(spreadsheetId, sheets);
                    // The response is empty in this stub, without the updated range and cell
                    // counts the API reports.
                    return new UpdateValuesResponse();
                }
            }
        }
    }

    internal static class SpreadsheetFile
    {
        internal record struct Area(int Row1, int Col1, int Row2, int Col2);

        private static string PathOf(string spreadsheetId) => Path.Combine(
            Environment.GetEnvironmentVariable("GOOGLE_SHEETS_DIR") ?? Path.Combine(Path.GetTempPath(), "google-sheets"),
            spreadsheetId + ".json");

        public static Dictionary<string, List<List<string>>> Load(string spreadsheetId)
        {
            var path = PathOf(spreadsheetId);
            if (!File.Exists(path))
                throw new GoogleApiException("sheets", $"Requested entity was not found: spreadsheet {spreadsheetId} ({path})") { HttpStatusCode = HttpStatusCode.NotFound };
            return JsonSerializer.Deserialize<Dictionary<string, List<List<string>>>>(File.ReadAllText(path));
        }

        public static void Save(string spreadsheetId, Dictionary<string, List<List<string>>> sheets)
            => File.WriteAllText(PathOf(spreadsheetId), JsonSerializer.Serialize(sheets));

        /// <summary>
        /// Resolves an A1 range such as "Mobile!A1:F1000" or "Mobile!A1:ZZ" (open rows) to its sheet's rows
        /// and the zero-based area; the sheet title is matched case-insensitively, as Google does.
        /// </summary>
        public static (List<List<string>> Rows, Area Area) Find(Dictionary<string, List<List<string>>> sheets, string range)
        {
            var bang = range.LastIndexOf('!');
            var title = (bang < 0 ? range : range[..bang]).Trim('\'');
            var sheet = sheets.FirstOrDefault(s => string.Equals(s.Key, title, StringComparison.OrdinalIgnoreCase));
            if (sheet.Key == null)
                throw new GoogleApiException("sheets", $"Unable to parse range: {range}") { HttpStatusCode = HttpStatusCode.BadRequest };
            var cells = bang < 0 ? new[] { "A1", "" } : range[(bang + 1)..].Split(':');
            var (col1, row1) = Cell(cells[0]);
            var (col2, row2) = Cell(cells.Length > 1 ? cells[1] : cells[0]);
            return (sheet.Value, new Area(row1 ?? 0, col1 ?? 0, row2 ?? int.MaxValue - 1, col2 ?? int.MaxValue - 1));
        }

        private static (int? Col, int? Row) Cell(string a1)
        {
            var letters = new string(a1.TakeWhile(char.IsLetter).ToArray()).ToUpperInvariant();
            var digits = a1[letters.Length..];
            int? col = letters.Length == 0 ? null : letters.Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1) - 1;
            int? row = digits.Length == 0 ? null : int.Parse(digits) - 1;
            return (col, row);
        }
    }
}
