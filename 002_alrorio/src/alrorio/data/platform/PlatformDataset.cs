/*
 * Builds an in-memory schema for one application instance's platform data and links module
 * instances to their module. The constructor runs InitClass, which adds eight table classes and
 * three untyped tables made by DataTableColumns.AddTable, then one relation from
 * APPLICATIONMODULE.ID to APPLICATIONMODULEINSTANCE.APPLICATIONMODULE_ID. Each table class adds
 * its own columns in its constructor, and seven of them start with the negative auto-increment ID
 * key from DataTableColumns.AddIdColumn. The TypedTableBase tables override NewRowFromBuilder and
 * GetRowType, so their rows come back as the matching row class. Callers fill the tables by column
 * name and read them through the table properties, the indexers and the row properties.
 */
using System;
using System.Data;

namespace alrorio.data.platform {

    /// <summary>
    /// Typed DataSet of the platform information of an application instance. The tables are
    /// filled by name from the &lt;TABLE&gt;&lt;ROW&gt;&lt;COL&gt; XML of the central service or data\platform.xml.
    /// </summary>
    public partial class PlatformDataset : DataSet {

        #region Constructors
        /// <summary>Creates the DataSet with its tables and relations.</summary>
        public PlatformDataset() {
            // The whole schema is built between BeginInit and EndInit, inside one initialization
            // phase of the DataSet, so every table and the relation exist once the constructor
            // returns.
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        #endregion

        #region Tables
        /// <summary>Gets the PERMISSION table.</summary>
        public PERMISSIONDataTable PERMISSION { get { return (PERMISSIONDataTable)this.Tables["PERMISSION"]; } }
        /// <summary>Gets the APPLICATIONINSTANCE table.</summary>
        public APPLICATIONINSTANCEDataTable APPLICATIONINSTANCE { get { return (APPLICATIONINSTANCEDataTable)this.Tables["APPLICATIONINSTANCE"]; } }
        /// <summary>Gets the APPLICATIONMODULEINSTANCE table.</summary>
        public APPLICATIONMODULEINSTANCEDataTable APPLICATIONMODULEINSTANCE { get { return (APPLICATIONMODULEINSTANCEDataTable)this.Tables["APPLICATIONMODULEINSTANCE"]; } }
        /// <summary>Gets the APPLICATIONMODULEINSTANCE_PLATFORMDOMAIN_ASSIGNEDTO table.</summary>
        public DataTable APPLICATIONMODULEINSTANCE_PLATFORMDOMAIN_ASSIGNEDTO { get { return this.Tables["APPLICATIONMODULEINSTANCE_PLATFORMDOMAIN_ASSIGNEDTO"]; } }
        /// <summary>Gets the GLOBALLABEL table.</summary>
        public GLOBALLABELDataTable GLOBALLABEL { get { return (GLOBALLABELDataTable)this.Tables["GLOBALLABEL"]; } }
        /// <summary>Gets the APPLICATIONMODULE table.</summary>
        public APPLICATIONMODULEDataTable APPLICATIONMODULE { get { return (APPLICATIONMODULEDataTable)this.Tables["APPLICATIONMODULE"]; } }
        /// <summary>Gets the APPLICATIONMODULESECTION table.</summary>
        public APPLICATIONMODULESECTIONDataTable APPLICATIONMODULESECTION { get { return (APPLICATIONMODULESECTIONDataTable)this.Tables["APPLICATIONMODULESECTION"]; } }
        /// <summary>Gets the APPLICATIONLANGUAGE table.</summary>
        public APPLICATIONLANGUAGEDataTable APPLICATIONLANGUAGE { get { return (APPLICATIONLANGUAGEDataTable)this.Tables["APPLICATIONLANGUAGE"]; } }
        /// <summary>Gets the APPLICATIONMODULELANGUAGE table.</summary>
        public APPLICATIONMODULELANGUAGEDataTable APPLICATIONMODULELANGUAGE { get { return (APPLICATIONMODULELANGUAGEDataTable)this.Tables["APPLICATIONMODULELANGUAGE"]; } }
        #endregion

        #region Private methods
        /// <summary>
        /// The order of steps matters only for the relation at the end. It reads columns through
        /// the APPLICATIONMODULE and APPLICATIONMODULEINSTANCE properties, which look the tables up
        /// by name. If either table had not been added yet, the cast would give null and the
        /// Columns access would throw.
        /// </summary>
        private void InitClass() {
            // DataSetName becomes the root element name when the DataSet is written to or read
            // from XML.
            this.DataSetName = "PlatformDataset";
            this.Tables.Add(new PERMISSIONDataTable());
            this.Tables.Add(new APPLICATIONINSTANCEDataTable());
            this.Tables.Add(new APPLICATIONMODULEINSTANCEDataTable());
            // This link table has no ID column and no key. Each (APPLICATIONMODULEINSTANCE_ID,
            // PLATFORMDOMAIN_ID) pair is just a row, so the same pair added twice is kept twice.
            // Both columns join other tables by value only, since no relation covers them.
            DataTableColumns.AddTable(this, "APPLICATIONMODULEINSTANCE_PLATFORMDOMAIN_ASSIGNEDTO", "APPLICATIONMODULEINSTANCE_ID", typeof(long), "PLATFORMDOMAIN_ID", typeof(long));
            this.Tables.Add(new GLOBALLABELDataTable());
            this.Tables.Add(new APPLICATIONMODULEDataTable());
            this.Tables.Add(new APPLICATIONMODULESECTIONDataTable());
            this.Tables.Add(new APPLICATIONLANGUAGEDataTable());
            this.Tables.Add(new APPLICATIONMODULELANGUAGEDataTable());
            // This untyped table holds only its two ID columns and has no table property. Callers
            // reach it through Tables by name, and it joins instances to languages by value.
            DataTableColumns.AddTable(this, "APPLICATIONINSTANCE_APPLICATIONLANGUAGE", "APPLICATIONINSTANCE_ID", typeof(long), "APPLICATIONLANGUAGE_ID", typeof(long));
            // Here ID is a plain long column rather than the AddIdColumn key. It has no
            // auto-increment and no primary key, so rows keep whatever ID the loaded data gives
            // them.
            DataTableColumns.AddTable(this, "XWSREGISTRY", "ID", typeof(long), "NAME", typeof(string), "URL", typeof(string));
            // Because createConstraints is false, no unique constraint is placed on
            // APPLICATIONMODULE.ID and no foreign key on the instance side. An instance whose
            // APPLICATIONMODULE_ID matches no module is accepted. GetAPPLICATIONMODULEINSTANCERows
            // finds this relation by the same name, so the two strings must stay equal.
            this.Relations.Add(new DataRelation("FK_APPLICATIONMODULEINSTANCE_APPLICATIONMODULE",
                this.APPLICATIONMODULE.Columns["ID"], this.APPLICATIONMODULEINSTANCE.Columns["APPLICATIONMODULE_ID"], false));
        }

        #endregion

        #region PERMISSION
        /// <summary>Permissions: an entity (kind, name) and the script that grants it.</summary>
        public partial class PERMISSIONDataTable : TypedTableBase<PERMISSIONRow> {
            /// <summary>
            /// The ID key comes first, then three string columns: ENTITYKIND, ENTITYNAME and
            /// DEFINITIONSCRIPT. Rows filled from XML match these columns by name.
            /// </summary>
            public PERMISSIONDataTable() {
                this.TableName = "PERMISSION";
                DataTableColumns.AddIdColumn(this);
                this.Columns.Add("ENTITYKIND", typeof(string));
                this.Columns.Add("ENTITYNAME", typeof(string));
                this.Columns.Add("DEFINITIONSCRIPT", typeof(string));
            }
            /// <summary>
            /// This is Rows.Count, which still counts rows marked deleted until AcceptChanges
            /// removes them.
            /// </summary>
            public int Count { get { return this.Rows.Count; } }
            /// <summary>
            /// This override makes NewRow and loads create PERMISSIONRow objects, so casting any
            /// row of this table to PERMISSIONRow succeeds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PERMISSIONRow(builder); }
            /// <summary>
            /// It reports the row class to DataTable, which uses it to type the row arrays it
            /// builds. The typed casts of GetChildRows results depend on this.
            /// </summary>
            protected override Type GetRowType() { return typeof(PERMISSIONRow); }
        }

        /// <summary>A row of PERMISSION.</summary>
        public partial class PERMISSIONRow : DataRow {
            internal PERMISSIONRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The getter casts the raw value, so it throws InvalidCastException when ENTITYKIND
            /// holds DBNull.
            /// </summary>
            public string ENTITYKIND { get { return (string)this["ENTITYKIND"]; } set { this["ENTITYKIND"] = value; } }
            public string ENTITYNAME { get { return (string)this["ENTITYNAME"]; } set { this["ENTITYNAME"] = value; } }
        }
        #endregion

        #region APPLICATIONINSTANCE
        /// <summary>Application instances.</summary>
        public partial class APPLICATIONINSTANCEDataTable : TypedTableBase<APPLICATIONINSTANCERow> {
            /// <summary>
            /// NAME and EXECUTIONLEVEL follow the ID key. Other tables refer to this ID through
            /// their APPLICATIONINSTANCE_ID columns, by value only.
            /// </summary>
            public APPLICATIONINSTANCEDataTable() {
                this.TableName = "APPLICATIONINSTANCE";
                DataTableColumns.AddIdColumn(this);
                this.Columns.Add("NAME", typeof(string));
                this.Columns.Add("EXECUTIONLEVEL", typeof(string));
            }
            public int Count { get { return this.Rows.Count; } }
            /// <summary>
            /// Access is by position in Rows order. An index outside 0 to Count-1 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public APPLICATIONINSTANCERow this[int index] { get { return (APPLICATIONINSTANCERow)this.Rows[index]; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new APPLICATIONINSTANCERow(builder); }
            protected override Type GetRowType() { return typeof(APPLICATIONINSTANCERow); }
        }

        /// <summary>A row of APPLICATIONINSTANCE.</summary>
        public partial class APPLICATIONINSTANCERow : DataRow {
            internal APPLICATIONINSTANCERow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// ID reads the AddIdColumn key. Rows created locally get -1, then -2, and so on, while
            /// rows loaded with an explicit ID keep that value.
            /// </summary>
            public long ID { get { return (long)this["ID"]; } set { this["ID"] = value; } }
            public string NAME { get { return (string)this["NAME"]; } set { this["NAME"] = value; } }
            public string EXECUTIONLEVEL { get { return (string)this["EXECUTIONLEVEL"]; } set { this["EXECUTIONLEVEL"] = value; } }
        }
        #endregion

        #region APPLICATIONMODULEINSTANCE
        /// <summary>Instances of the application modules, by application instance.</summary>
        public partial class APPLICATIONMODULEINSTANCEDataTable : TypedTableBase<APPLICATIONMODULEINSTANCERow> {
            /// <summary>
            /// APPLICATIONMODULE_ID is the child column of
            /// FK_APPLICATIONMODULEINSTANCE_APPLICATIONMODULE. APPLICATIONINSTANCE_ID joins
            /// APPLICATIONINSTANCE.ID by value only, with no relation.
            /// </summary>
            public APPLICATIONMODULEINSTANCEDataTable() {
                this.TableName = "APPLICATIONMODULEINSTANCE";
                DataTableColumns.AddIdColumn(this);
                this.Columns.Add("APPLICATIONMODULE_ID", typeof(long));
                this.Columns.Add("APPLICATIONINSTANCE_ID", typeof(long));
                this.Columns.Add("FULLURL", typeof(string));
                this.Columns.Add("FULLPATH", typeof(string));
            }
            public int Count { get { return this.Rows.Count; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new APPLICATIONMODULEINSTANCERow(builder); }
            protected override Type GetRowType() { return typeof(APPLICATIONMODULEINSTANCERow); }
        }

        /// <summary>A row of APPLICATIONMODULEINSTANCE.</summary>
        public partial class APPLICATIONMODULEINSTANCERow : DataRow {
            internal APPLICATIONMODULEINSTANCERow(DataRowBuilder rb) : base(rb) { }
            public long APPLICATIONMODULE_ID { get { return (long)this["APPLICATIONMODULE_ID"]; } set { this["APPLICATIONMODULE_ID"] = value; } }
            public long APPLICATIONINSTANCE_ID { get { return (long)this["APPLICATIONINSTANCE_ID"]; } set { this["APPLICATIONINSTANCE_ID"] = value; } }
            /// <summary>
            /// FULLURL may hold DBNull, and the cast then throws InvalidCastException. Call
            /// IsFULLURLNull before reading it.
            /// </summary>
            public string FULLURL { get { return (string)this["FULLURL"]; } set { this["FULLURL"] = value; } }
            public string FULLPATH { get { return (string)this["FULLPATH"]; } set { this["FULLPATH"] = value; } }
            public bool IsFULLURLNull() { return this.IsNull("FULLURL"); }
        }
        #endregion

        #region GLOBALLABEL
        /// <summary>Labels of the platform, by UI culture.</summary>
        public partial class GLOBALLABELDataTable : DataTable {
            /// <summary>
            /// This table derives from plain DataTable and overrides nothing for rows. Its rows are
            /// untyped DataRow, and NAME, UICULTURE and VALUE are read by column name.
            /// </summary>
            public GLOBALLABELDataTable() {
                this.TableName = "GLOBALLABEL";
                DataTableColumns.AddIdColumn(this);
                this.Columns.Add("NAME", typeof(string));
                this.Columns.Add("UICULTURE", typeof(string));
                this.Columns.Add("VALUE", typeof(string));
            }
            public int Count { get { return this.Rows.Count; } }
        }
        #endregion

        #region APPLICATIONMODULE
        /// <summary>Application modules, in a tree through PARENT_ID.</summary>
        public partial class APPLICATIONMODULEDataTable : TypedTableBase<APPLICATIONMODULERow> {
            /// <summary>
            /// PARENT_ID holds the parent module's ID, while DEPTH and RANK are int columns. No
            /// relation links a module to its parent, so the tree is walked by matching PARENT_ID
            /// values to ID values.
            /// </summary>
            public APPLICATIONMODULEDataTable() {
                this.TableName = "APPLICATIONMODULE";
                DataTableColumns.AddIdColumn(this);
                this.Columns.Add("PARENT_ID", typeof(long));
                this.Columns.Add("NAME", typeof(string));
                this.Columns.Add("DEPTH", typeof(int));
                this.Columns.Add("RANK", typeof(int));
                this.Columns.Add("EXECUTIONPATH", typeof(string));
                this.Columns.Add("KIND", typeof(string));
                this.Columns.Add("SUBKIND", typeof(string));
                this.Columns.Add("VISIBILITY", typeof(string));
                this.Columns.Add("INDEXATION", typeof(string));
                this.Columns.Add("PRODUCTKIND", typeof(string));
                this.Columns.Add("DEFAULTUICULTURE", typeof(string));
                this.Columns.Add("DEFAULTCULTURE", typeof(string));
                this.Columns.Add("BUSINESSLIBRARYSTRING", typeof(string));
            }
            public int Count { get { return this.Rows.Count; } }
            /// <summary>
            /// Access is by position in Rows order. An index outside 0 to Count-1 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public APPLICATIONMODULERow this[int index] { get { return (APPLICATIONMODULERow)this.Rows[index]; } }
            /// <summary>
            /// NewRow goes through NewRowFromBuilder, so the cast always holds. The row is detached
            /// until AddAPPLICATIONMODULERow adds it, but its auto-increment ID is set at creation:
            /// -1 for the first such row, then -2.
            /// </summary>
            public APPLICATIONMODULERow NewAPPLICATIONMODULERow() { return (APPLICATIONMODULERow)this.NewRow(); }
            /// <summary>
            /// ID is the primary key, so adding a row whose ID is already in the table throws
            /// ConstraintException.
            /// </summary>
            public void AddAPPLICATIONMODULERow(APPLICATIONMODULERow row) { this.Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new APPLICATIONMODULERow(builder); }
            protected override Type GetRowType() { return typeof(APPLICATIONMODULERow); }
        }

        /// <summary>A row of APPLICATIONMODULE.</summary>
        public partial class APPLICATIONMODULERow : DataRow {
            internal APPLICATIONMODULERow(DataRowBuilder rb) : base(rb) { }
            public long ID { get { return (long)this["ID"]; } set { this["ID"] = value; } }
            /// <summary>
            /// The getter throws InvalidCastException when PARENT_ID is DBNull. Test
            /// IsPARENT_IDNull first.
            /// </summary>
            public long PARENT_ID { get { return (long)this["PARENT_ID"]; } set { this["PARENT_ID"] = value; } }
            public string NAME { get { return (string)this["NAME"]; } set { this["NAME"] = value; } }
            public int DEPTH { get { return (int)this["DEPTH"]; } set { this["DEPTH"] = value; } }
            public int RANK { get { return (int)this["RANK"]; } set { this["RANK"] = value; } }
            public string EXECUTIONPATH { get { return (string)this["EXECUTIONPATH"]; } set { this["EXECUTIONPATH"] = value; } }
            public string KIND { get { return (string)this["KIND"]; } set { this["KIND"] = value; } }
            public string SUBKIND { get { return (string)this["SUBKIND"]; } set { this["SUBKIND"] = value; } }
            public string VISIBILITY { get { return (string)this["VISIBILITY"]; } set { this["VISIBILITY"] = value; } }
            public string INDEXATION { get { return (string)this["INDEXATION"]; } set { this["INDEXATION"] = value; } }
            public string PRODUCTKIND { get { return (string)this["PRODUCTKIND"]; } set { this["PRODUCTKIND"] = value; } }
            public string DEFAULTUICULTURE { get { return (string)this["DEFAULTUICULTURE"]; } set { this["DEFAULTUICULTURE"] = value; } }
            public string DEFAULTCULTURE { get { return (string)this["DEFAULTCULTURE"]; } set { this["DEFAULTCULTURE"] = value; } }
            /// <summary>
            /// BUSINESSLIBRARYSTRING can hold DBNull, and the cast then throws.
            /// IsBUSINESSLIBRARYSTRINGNull is the check to call before reading it.
            /// </summary>
            public string BUSINESSLIBRARYSTRING { get { return (string)this["BUSINESSLIBRARYSTRING"]; } set { this["BUSINESSLIBRARYSTRING"] = value; } }
            public bool IsPARENT_IDNull() { return this.IsNull("PARENT_ID"); }
            public bool IsBUSINESSLIBRARYSTRINGNull() { return this.IsNull("BUSINESSLIBRARYSTRING"); }

            /// <summary>Returns the instances of this module.</summary>
            public APPLICATIONMODULEINSTANCERow[] GetAPPLICATIONMODULEINSTANCERows() {
                // The relation is looked up by name in this table's ChildRelations. The method
                // returns the instance rows whose APPLICATIONMODULE_ID equals this row's ID, or an
                // empty array when none match. The typed array cast holds because the instance
                // table reports APPLICATIONMODULEINSTANCERow as its row type.
                return (APPLICATIONMODULEINSTANCERow[])this.GetChildRows(this.Table.ChildRelations["FK_APPLICATIONMODULEINSTANCE_APPLICATIONMODULE"]);
            }
        }
        #endregion

        #region APPLICATIONMODULESECTION
        /// <summary>Sections of the application modules.</summary>
        public partial class APPLICATIONMODULESECTIONDataTable : DataTable {
            /// <summary>
            /// Like GLOBALLABEL, this is a plain DataTable with untyped rows. APPLICATIONMODULE_ID
            /// ties each section to a module by value, since no relation is declared.
            /// </summary>
            public APPLICATIONMODULESECTIONDataTable() {
                this.TableName = "APPLICATIONMODULESECTION";
                DataTableColumns.AddIdColumn(this);
                this.Columns.Add("APPLICATIONMODULE_ID", typeof(long));
                this.Columns.Add("NAME", typeof(string));
            }
            public int Count { get { return this.Rows.Count; } }
        }
        #endregion

        #region APPLICATIONLANGUAGE
        /// <summary>Languages of the platform.</summary>
        public partial class APPLICATIONLANGUAGEDataTable : TypedTableBase<APPLICATIONLANGUAGERow> {
            /// <summary>
            /// Each language has a NAME and a UICULTURE. APPLICATIONMODULELANGUAGE and the untyped
            /// APPLICATIONINSTANCE_APPLICATIONLANGUAGE table point at its ID through their
            /// APPLICATIONLANGUAGE_ID columns.
            /// </summary>
            public APPLICATIONLANGUAGEDataTable() {
                this.TableName = "APPLICATIONLANGUAGE";
                DataTableColumns.AddIdColumn(this);
                this.Columns.Add("NAME", typeof(string));
                this.Columns.Add("UICULTURE", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new APPLICATIONLANGUAGERow(builder); }
            protected override Type GetRowType() { return typeof(APPLICATIONLANGUAGERow); }
        }

        /// <summary>A row of APPLICATIONLANGUAGE.</summary>
        public partial class APPLICATIONLANGUAGERow : DataRow {
            internal APPLICATIONLANGUAGERow(DataRowBuilder rb) : base(rb) { }
            public long ID { get { return (long)this["ID"]; } set { this["ID"] = value; } }
            public string UICULTURE { get { return (string)this["UICULTURE"]; } set { this["UICULTURE"] = value; } }
        }
        #endregion

        #region APPLICATIONMODULELANGUAGE
        /// <summary>Languages of each application module.</summary>
        public partial class APPLICATIONMODULELANGUAGEDataTable : TypedTableBase<APPLICATIONMODULELANGUAGERow> {
            /// <summary>
            /// This table has no ID column and no key: it is just (module, language) pairs. Adding
            /// the same pair twice keeps both rows.
            /// </summary>
            public APPLICATIONMODULELANGUAGEDataTable() {
                this.TableName = "APPLICATIONMODULELANGUAGE";
                this.Columns.Add("APPLICATIONMODULE_ID", typeof(long));
                this.Columns.Add("APPLICATIONLANGUAGE_ID", typeof(long));
            }
            public int Count { get { return this.Rows.Count; } }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new APPLICATIONMODULELANGUAGERow(builder); }
            protected override Type GetRowType() { return typeof(APPLICATIONMODULELANGUAGERow); }
        }

        /// <summary>A row of APPLICATIONMODULELANGUAGE.</summary>
        public partial class APPLICATIONMODULELANGUAGERow : DataRow {
            internal APPLICATIONMODULELANGUAGERow(DataRowBuilder rb) : base(rb) { }
            public long APPLICATIONMODULE_ID { get { return (long)this["APPLICATIONMODULE_ID"]; } set { this["APPLICATIONMODULE_ID"] = value; } }
            public long APPLICATIONLANGUAGE_ID { get { return (long)this["APPLICATIONLANGUAGE_ID"]; } set { this["APPLICATIONLANGUAGE_ID"] = value; } }
        }
        #endregion
    }
}
