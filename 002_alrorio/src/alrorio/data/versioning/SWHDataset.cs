/*
 * Builds a DataSet with six tables, each declared by a table name followed by its columns. The
 * module table carries one column for each of the other five tables, named after that table with
 * an _ID suffix. Each of those five tables has ID and NAME columns.
 */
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
            // The table setup sits between BeginInit and EndInit, so any new AddTable call must
            // come before EndInit.
            this.BeginInit();
            this.DataSetName = "SWHDataset";
            // After the table name, the arguments pair up as a column name then its CLR type; here
            // that gives twelve columns.
            DataTableColumns.AddTable(this, "XSWHAPPLICATIONMODULE", "ID", typeof(long), "NAME", typeof(string), "XSWHAPPLICATIONMODULEGROUP_ID", typeof(long),
                "XSWHOPERATINGSYSTEM_ID", typeof(long), "XSWHARCHITECTURE_ID", typeof(long), "XSWHENVIRONMENT_ID", typeof(long),
                "APPLICATIONLANGUAGE_ID", typeof(long), "VERSION", typeof(string), "RELEASEDATE", typeof(DateTime),
                "PRICE", typeof(double), "CURRENCYCODE", typeof(string), "DOWNLOADURL", typeof(string));
            DataTableColumns.AddTable(this, "XSWHAPPLICATIONMODULEGROUP", "ID", typeof(long), "NAME", typeof(string));
            DataTableColumns.AddTable(this, "XSWHARCHITECTURE", "ID", typeof(long), "NAME", typeof(string));
            DataTableColumns.AddTable(this, "XSWHENVIRONMENT", "ID", typeof(long), "NAME", typeof(string));
            DataTableColumns.AddTable(this, "XSWHOPERATINGSYSTEM", "ID", typeof(long), "NAME", typeof(string));
            // Only the language table has a UICULTURE column beside ID and NAME.
            DataTableColumns.AddTable(this, "APPLICATIONLANGUAGE", "ID", typeof(long), "NAME", typeof(string), "UICULTURE", typeof(string));
            this.EndInit();
        }
        #endregion
    }
}
