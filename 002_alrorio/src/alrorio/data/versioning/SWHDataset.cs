using System;
using System.Data;

namespace alrorio.data.versioning {

    /// <summary>
    /// DataSet of the last stand-alone module versions, filled by name from the
    /// &lt;TABLE&gt;&lt;ROW&gt;&lt;COL&gt; XML of GetLastStandAloneVersions.
    /// </summary>
    public partial class SWHDataset : DataSet {

        #region Constructors
        /// <summary>Creates the DataSet with its tables.</summary>
        public SWHDataset() {
            this.BeginInit();
            this.DataSetName = "SWHDataset";
            this.AddTable("XSWHAPPLICATIONMODULE", "ID", typeof(long), "NAME", typeof(string), "XSWHAPPLICATIONMODULEGROUP_ID", typeof(long),
                "XSWHOPERATINGSYSTEM_ID", typeof(long), "XSWHARCHITECTURE_ID", typeof(long), "XSWHENVIRONMENT_ID", typeof(long),
                "APPLICATIONLANGUAGE_ID", typeof(long), "VERSION", typeof(string), "RELEASEDATE", typeof(DateTime),
                "PRICE", typeof(double), "CURRENCYCODE", typeof(string), "DOWNLOADURL", typeof(string));
            this.AddTable("XSWHAPPLICATIONMODULEGROUP", "ID", typeof(long), "NAME", typeof(string));
            this.AddTable("XSWHARCHITECTURE", "ID", typeof(long), "NAME", typeof(string));
            this.AddTable("XSWHENVIRONMENT", "ID", typeof(long), "NAME", typeof(string));
            this.AddTable("XSWHOPERATINGSYSTEM", "ID", typeof(long), "NAME", typeof(string));
            this.AddTable("APPLICATIONLANGUAGE", "ID", typeof(long), "NAME", typeof(string), "UICULTURE", typeof(string));
            this.EndInit();
        }
        #endregion

        #region Private methods
        // Adds a table with the given (name, type) column pairs.
        private void AddTable(string aTableName, params object[] someColumns) {
            DataTable lTable = new DataTable(aTableName);
            for (int i = 0; i < someColumns.Length; i += 2) {
                lTable.Columns.Add((string)someColumns[i], (Type)someColumns[i + 1]);
            }
            this.Tables.Add(lTable);
        }
        #endregion
    }
}
