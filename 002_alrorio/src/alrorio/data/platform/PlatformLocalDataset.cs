/*
 * Builds a DataSet holding a single APPLICATIONINSTANCE table whose rows come out as typed
 * APPLICATIONINSTANCERow objects. The DataSet constructor adds the table, the table constructor
 * lays out its columns with ID first, and the two overrides make the table create typed rows. Each
 * row property reads or writes its column by name and casts the stored value to the column's type.
 */
using System;
using System.Data;

namespace alrorio.data.platform {

    /// <summary>
    /// Typed DataSet of the local application instance: its APPLICATIONINSTANCE row with the
    /// acknowledgement period, execution level, state, status and option values.
    /// </summary>
    public partial class PlatformLocalDataset : DataSet {

        #region Constructors
        /// <summary>Creates the DataSet with its table.</summary>
        public PlatformLocalDataset() {
            this.BeginInit();
            this.DataSetName = "PlatformLocalDataset";
            // The table names itself APPLICATIONINSTANCE, which is the key the APPLICATIONINSTANCE
            // property looks up before casting back to the typed table.
            this.Tables.Add(new APPLICATIONINSTANCEDataTable());
            this.EndInit();
        }
        #endregion

        #region Tables
        /// <summary>Gets the APPLICATIONINSTANCE table.</summary>
        public APPLICATIONINSTANCEDataTable APPLICATIONINSTANCE { get { return (APPLICATIONINSTANCEDataTable)this.Tables["APPLICATIONINSTANCE"]; } }
        #endregion

        #region APPLICATIONINSTANCE
        /// <summary>The local application instances.</summary>
        public partial class APPLICATIONINSTANCEDataTable : TypedTableBase<APPLICATIONINSTANCERow> {
            public APPLICATIONINSTANCEDataTable() {
                this.TableName = "APPLICATIONINSTANCE";
                // ID is an auto-increment primary key with seed -1 and step -1, so rows added
                // locally get -1, -2, -3 and so on, and a second row with an existing ID breaks
                // the key constraint.
                DataTableColumns.AddIdColumn(this);
                this.Columns.Add("NAME", typeof(string));
                this.Columns.Add("ACKPERIOD", typeof(TimeSpan));
                this.Columns.Add("EXECUTIONLEVEL", typeof(string));
                this.Columns.Add("STATE", typeof(string));
                this.Columns.Add("STATUS", typeof(string));
                this.Columns.Add("OPTIONVALUES", typeof(string));
            }
            /// <summary>
            /// Together with GetRowType, this makes NewRow and loaded rows APPLICATIONINSTANCERow
            /// instances, so the typed properties work on them.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new APPLICATIONINSTANCERow(builder); }
            protected override Type GetRowType() { return typeof(APPLICATIONINSTANCERow); }
        }

        /// <summary>A row of APPLICATIONINSTANCE; STATE and STATUS hold the name or number of a task execution state and status.</summary>
        public partial class APPLICATIONINSTANCERow : DataRow {
            internal APPLICATIONINSTANCERow(DataRowBuilder rb) : base(rb) { }
            public long ID { get { return (long)this["ID"]; } set { this["ID"] = value; } }
            public string NAME { get { return (string)this["NAME"]; } set { this["NAME"] = value; } }
            public TimeSpan ACKPERIOD { get { return (TimeSpan)this["ACKPERIOD"]; } set { this["ACKPERIOD"] = value; } }
            public string EXECUTIONLEVEL { get { return (string)this["EXECUTIONLEVEL"]; } set { this["EXECUTIONLEVEL"] = value; } }
            public string STATE { get { return (string)this["STATE"]; } set { this["STATE"] = value; } }
            public string STATUS { get { return (string)this["STATUS"]; } set { this["STATUS"] = value; } }
            public string OPTIONVALUES { get { return (string)this["OPTIONVALUES"]; } set { this["OPTIONVALUES"] = value; } }
            /// <summary>
            /// OPTIONVALUES is the only column with a null check; casting DBNull to string throws
            /// InvalidCastException, so call this before reading OPTIONVALUES.
            /// </summary>
            public bool IsOPTIONVALUESNull() { return this.IsNull("OPTIONVALUES"); }
        }
        #endregion
    }
}
