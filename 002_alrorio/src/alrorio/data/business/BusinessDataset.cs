using System;
using System.Data;

namespace alrorio.data.business {

    /// <summary>
    /// DataSet of the business information read from the central services: the NEWS
    /// table, filled by name from the &lt;TABLE&gt;&lt;ROW&gt;&lt;COL&gt; XML of GetNews.
    /// </summary>
    public partial class BusinessDataset : DataSet {

        #region Constructors
        /// <summary>Creates the DataSet with its table.</summary>
        public BusinessDataset() {
            this.BeginInit();
            this.DataSetName = "BusinessDataset";
            DataTable lTable = new DataTable("NEWS");
            lTable.Columns.Add("ID", typeof(long));
            lTable.Columns.Add("PUBLICATIONDATE", typeof(DateTime));
            lTable.Columns.Add("TITLE", typeof(string));
            lTable.Columns.Add("DESCRIPTION", typeof(string));
            lTable.Columns.Add("LINKURL", typeof(string));
            lTable.Columns.Add("LANGUAGECODE", typeof(string));
            lTable.Columns.Add("NEWSGROUP", typeof(string));
            lTable.Columns.Add("KEYWORDS", typeof(string));
            lTable.Columns.Add("VISIBILITY", typeof(string));
            this.Tables.Add(lTable);
            this.EndInit();
        }
        #endregion

        #region Tables
        /// <summary>Gets the NEWS table.</summary>
        public DataTable NEWS { get { return this.Tables["NEWS"]; } }
        #endregion
    }
}
