/*
 * Wraps a Sheets API client for syncing translations with a spreadsheet whose tabs each hold one
 * module. Reading turns every tab into a RangeData. Writing lays each RangeData out as a "Key"
 * header row, then for each section a one-cell section row followed by one row per key, which is
 * the layout RangeData reads back. Tabs are matched by title and never created, so a module whose
 * tab is missing is skipped.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Sheets.v4;
using Google.Apis.Sheets.v4.Data;
using Google.Apis.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Google.Apis.Sheets.v4.SpreadsheetsResource.ValuesResource.UpdateRequest;
using Sheet = Google.Apis.Sheets.v4.Data.Sheet;
using System;

namespace Solrilor.Languages.GoogleSheetsApi
{
    public class SheetsServiceWrapper
    {
        private readonly SheetsService _service;

        public SheetsServiceWrapper(string applicationName, GoogleCredential credential)
        {
            _service = new SheetsService(new BaseClientService.Initializer
            {
                ApplicationName = applicationName,
                HttpClientInitializer = credential
            });
        }

        public async Task<Dictionary<string, RangeData>> GetAllSheetsRangeDatas(string id)
        {
            // The spreadsheet metadata is fetched synchronously; only the per-tab value reads are
            // awaited.
            var spreadSheet = _service.Spreadsheets.Get(id).Execute();
            var results = new Dictionary<string, RangeData>();
            foreach (var sheet in spreadSheet.Sheets)
            {
                // Reads columns A to F only, so at most the key column and five language columns
                // come back. A tab without a row count is read to row 1000.
                var rowCount = sheet.Properties.GridProperties.RowCount ?? 1000;
                var range = $"{sheet.Properties.Title}!A1:F{rowCount}";
                var response = await _service.Spreadsheets.Values.Get(id, range).ExecuteAsync();
                results.Add(sheet.Properties.Title, new RangeData(response));
            }
            return results;
        }

        public async Task ClearSpreadSheet(string sheetId, List<string> modules)
        {
            Spreadsheet spreadSheet = await _service.Spreadsheets.Get(sheetId).ExecuteAsync();
            foreach (var module in modules)
            {
                // Tab titles are compared ignoring case, and only values in A1:ZZ are cleared.
                if (spreadSheet.Sheets.Any(x => string.Equals(x.Properties.Title, module, StringComparison.OrdinalIgnoreCase)))
                {
                    var range = $"{module}!A1:ZZ";
                    var requestBody = new ClearValuesRequest();
                    await _service.Spreadsheets.Values.Clear(requestBody, sheetId, range).ExecuteAsync();
                }
            }
        }

        /// <summary>
        /// An update writes only the cells it covers, so rows left from longer earlier content stay
        /// unless ClearSpreadSheet ran first on the same modules.
        /// </summary>
        public async Task FillSpreadSheet(string sheetId, Dictionary<string, RangeData> moduleDataPair)
        {
            Spreadsheet spreadSheet = await _service.Spreadsheets.Get(sheetId).ExecuteAsync();
            foreach (var item in moduleDataPair)
            {
                var range = $"{item.Key}!A1:ZZ";
                if (spreadSheet.Sheets.Any(x => string.Equals(x.Properties.Title, item.Key, StringComparison.OrdinalIgnoreCase)))
                {
                    // RAW stores every text as entered, so values such as "=1+1" or "007" are not
                    // turned into formulas or numbers.
                    var valueInputOption = ValueInputOptionEnum.RAW;
                    var value = new ValueRange();
                    var header = new List<object>();
                    header.Add("Key");
                    header.AddRange(item.Value.Languages);
                    value.Values = new List<IList<object>> { header };
                    foreach (var translationLanguage in item.Value.LanguageDict)
                    {
                        var module = new List<object>() { translationLanguage.TableName };
                        value.Values.Add(module);
                        foreach (var languageEntry in translationLanguage.Language)
                        {
                            var valueEntry = new List<object>();
                            valueEntry.Add(languageEntry.Key);
                            valueEntry.AddRange(languageEntry.Value);
                            value.Values.Add(valueEntry);
                        }
                    }
                    var request = _service.Spreadsheets.Values.Update(value, sheetId, range);
                    request.ValueInputOption = valueInputOption;
                    var response = await request.ExecuteAsync();
                    // A null response ends the method, leaving any later modules unwritten.
                    if (response == null)
                        return;
                }
            }
        }
    }
}
