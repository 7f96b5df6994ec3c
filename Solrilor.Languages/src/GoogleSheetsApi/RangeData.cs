/*
 * Holds one sheet tab's translations: column titles in Languages and one TableLanguage per
 * section. The ValueRange constructor reads the same row layout that
 * SheetsServiceWrapper.FillSpreadSheet writes.
 */
using Google.Apis.Sheets.v4.Data;
using System.Collections.Generic;
using System.Linq;

namespace Solrilor.Languages.GoogleSheetsApi
{
    public class RangeData
    {
        public List<string> Languages { get; set; }

        public List<TableLanguage> LanguageDict { get; set; }

        public RangeData()
        {
            this.Languages = new List<string>();
            this.LanguageDict = new List<TableLanguage>();
        }

        public RangeData(List<string> languages)
        {
            this.Languages = languages;
            LanguageDict = new List<TableLanguage>();
        }

        /// <summary>
        /// The first row is the header and becomes Languages as it stands, "Key" cell included.
        /// After it, a one-cell row opens a new section, and each longer row adds its first cell as
        /// key and the rest as values to the latest section. For example, ["Menu"] then ["Title",
        /// "Main", "Haupt"] gives section Menu with Title mapped to ["Main", "Haupt"]. A null
        /// Values reads as an empty sheet.
        /// </summary>
        public RangeData(ValueRange valueRange)
        {
            var first = 0;
            var moduleName = "";
            this.Languages = new List<string>();
            LanguageDict = new List<TableLanguage>();
            foreach (IList<object> row in valueRange.Values ?? new List<IList<object>>())
            {
                if (first == 0)
                {
                    this.Languages = row.Select(x => x.ToString()).ToList();
                    first++;
                }
                else
                {
                    if (row.Skip(1).Any())
                    {
                        LanguageDict
                            .Find(x => x.TableName == moduleName)
                            .AddNewEntry(row[0].ToString(), row.Skip(1).Select(x => x.ToString()).ToList());
                    }
                    else
                    {
                        moduleName = row[0].ToString();
                        LanguageDict.Add(new TableLanguage(moduleName));
                    }
                }

            }
        }

    }
}
