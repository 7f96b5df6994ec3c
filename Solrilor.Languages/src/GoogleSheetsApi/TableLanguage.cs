/*
 * One translation section: its name and, for each key, a list holding one value per language
 * column.
 */
using System.Collections.Generic;

namespace Solrilor.Languages.GoogleSheetsApi
{
    public class TableLanguage
    {
        public string TableName { get; set; }
        public Dictionary<string, List<string>> Language { get; set; }

        public TableLanguage()
        {
            TableName = "";
            Language = new Dictionary<string, List<string>>();
        }

        public TableLanguage(string tableName)
        {
            TableName = tableName;
            Language = new Dictionary<string, List<string>>();
        }
        /// <summary>
        /// A null key is ignored, and a duplicate key throws from Dictionary.Add.
        /// </summary>
        public void AddNewEntry(string key, List<string> values)
        {
            if (key == null)
                return;
            Language.Add(key, values);
        }
    }
}
