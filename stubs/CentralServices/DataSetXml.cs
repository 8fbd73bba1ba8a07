// Stand-in for the maker's central servers (not the real services): reads and writes its data
// files in the table format of DbConnectionManager.GetDataTableToXml.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CentralServices
{
    /// <summary>
    /// The <c>&lt;NewDataSet&gt;&lt;TABLE&gt;&lt;ROW&gt;&lt;COL&gt;value&lt;/COL&gt;</c> format: upper-case
    /// column names, strings in double quotes, dates <c>yyyy-MM-dd HH:mm:ss</c>, an empty element for null.
    /// </summary>
    public static class DataSetXml
    {
        #region Reading
        /// <summary>Gets the rows of a table of a data set.</summary>
        public static IEnumerable<XElement> Rows(XElement aDataSet, string aTableName)
        {
            return aDataSet.Elements(aTableName).Elements("ROW");
        }

        /// <summary>Gets a value without the quotes of strings ("" for a missing column or null).</summary>
        public static string Value(XElement aRow, string aColumnName)
        {
            string lText = (string)aRow.Element(aColumnName) ?? "";
            return lText.Length >= 2 && lText[0] == '"' && lText[lText.Length - 1] == '"' ? lText.Substring(1, lText.Length - 2) : lText;
        }

        /// <summary>Gets the distinct non-null values of a column.</summary>
        public static HashSet<string> Values(IEnumerable<XElement> someRows, string aColumnName)
        {
            return new HashSet<string>(someRows.Select(r => Value(r, aColumnName)).Where(v => v != ""));
        }

        /// <summary>Tells whether a value is one of the requested ones; an empty request matches every value.</summary>
        public static bool Matches(string aValue, List<string> someRequestedValues)
        {
            return someRequestedValues.Count == 0 || someRequestedValues.Contains(aValue, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Orders rows newest first on a date column and keeps at most aLimit of them (all when aLimit &lt;= 0).</summary>
        public static IEnumerable<XElement> Newest(IEnumerable<XElement> someRows, string aDateColumnName, long aLimit)
        {
            IEnumerable<XElement> lRows = someRows.OrderByDescending(r => Value(r, aDateColumnName), StringComparer.Ordinal);
            return aLimit > 0 ? lRows.Take((int)aLimit) : lRows;
        }
        #endregion

        #region Writing
        /// <summary>Makes a table element holding copies of the rows.</summary>
        public static XElement Table(string aTableName, IEnumerable<XElement> someRows)
        {
            return new XElement(aTableName, someRows.Select(r => new XElement(r)));
        }

        /// <summary>Writes tables as one <c>NewDataSet</c> document.</summary>
        public static string Write(params XElement[] someTables)
        {
            return new XElement("NewDataSet", someTables).ToString(SaveOptions.DisableFormatting);
        }
        #endregion
    }
}
