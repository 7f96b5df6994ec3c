// Stand-in for the data classes of Google.Apis.Sheets.v4 (the Google Sheets API client, not served here):
// only the members Solrilor.Languages uses.
using System.Collections.Generic;

namespace Google.Apis.Sheets.v4.Data
{
    public class Spreadsheet
    {
        public IList<Sheet> Sheets { get; set; }
    }

    public class Sheet
    {
        public SheetProperties Properties { get; set; }
    }

    public class SheetProperties
    {
        public string Title { get; set; }
        public GridProperties GridProperties { get; set; }
    }

    public class GridProperties
    {
        public int? RowCount { get; set; }
    }

    public class ValueRange
    {
        public IList<IList<object>> Values { get; set; }
    }

    public class ClearValuesRequest
    {
    }

    public class ClearValuesResponse
    {
    }

    public class UpdateValuesResponse
    {
    }
}
