/*
 * Builds the in-memory schema of a visitor session and links platform users to their domain,
 * contacts, profiles, rules and workgroups. The constructor runs InitClass, which adds eleven
 * tables, including standalone DOCUMENT and EVENT, then joins them with seven named relations made
 * without constraints. Most tables build their columns in their constructor, many starting with
 * the AddIdColumn key. EVENT and PLATFORMUSERCONTACT instead keep each column in a field behind
 * typed accessors, and EVENT raises typed row events when handlers are attached. Row classes
 * navigate by calling GetParentRow or GetChildRows with a relation looked up by the exact name
 * that InitClass gave it.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace alrorio.data.session {

    /// <summary>
    /// Typed DataSet of a visitor session: the platform users with their domain, contacts,
    /// profiles, rules and workgroups, and the documents and events shown to them.
    /// </summary>
    public partial class SessionDataset : DataSet {

        #region Constructors
        /// <summary>Creates the DataSet with its tables and relations.</summary>
        public SessionDataset() {
            // Schema setup runs inside one BeginInit/EndInit phase, so every table and relation is
            // in place when the constructor returns.
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        #endregion

        #region Tables
        /// <summary>Gets the DOCUMENT table.</summary>
        public DOCUMENTDataTable DOCUMENT { get { return (DOCUMENTDataTable)this.Tables["DOCUMENT"]; } }
        /// <summary>Gets the EVENT table.</summary>
        public EVENTDataTable EVENT { get { return (EVENTDataTable)this.Tables[StringDecoder.Decode(71051)]; } }
        /// <summary>Gets the PLATFORMDOMAIN table.</summary>
        public PLATFORMDOMAINDataTable PLATFORMDOMAIN { get { return (PLATFORMDOMAINDataTable)this.Tables["PLATFORMDOMAIN"]; } }
        /// <summary>Gets the PLATFORMUSER table.</summary>
        public PLATFORMUSERDataTable PLATFORMUSER { get { return (PLATFORMUSERDataTable)this.Tables["PLATFORMUSER"]; } }
        /// <summary>Gets the PLATFORMUSERCONTACT table.</summary>
        public PLATFORMUSERCONTACTDataTable PLATFORMUSERCONTACT { get { return (PLATFORMUSERCONTACTDataTable)this.Tables["PLATFORMUSERCONTACT"]; } }
        /// <summary>Gets the PLATFORMUSERPROFILE table.</summary>
        public PLATFORMUSERPROFILEDataTable PLATFORMUSERPROFILE { get { return (PLATFORMUSERPROFILEDataTable)this.Tables["PLATFORMUSERPROFILE"]; } }
        /// <summary>Gets the PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO table.</summary>
        public PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTODataTable PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO { get { return (PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTODataTable)this.Tables["PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO"]; } }
        /// <summary>Gets the PLATFORMUSERPROFILERULE table.</summary>
        public PLATFORMUSERPROFILERULEDataTable PLATFORMUSERPROFILERULE { get { return (PLATFORMUSERPROFILERULEDataTable)this.Tables["PLATFORMUSERPROFILERULE"]; } }
        /// <summary>Gets the PLATFORMUSERRULE table.</summary>
        public PLATFORMUSERRULEDataTable PLATFORMUSERRULE { get { return (PLATFORMUSERRULEDataTable)this.Tables["PLATFORMUSERRULE"]; } }
        /// <summary>Gets the PLATFORMUSERWORKGROUP table.</summary>
        public PLATFORMUSERWORKGROUPDataTable PLATFORMUSERWORKGROUP { get { return (PLATFORMUSERWORKGROUPDataTable)this.Tables["PLATFORMUSERWORKGROUP"]; } }
        /// <summary>Gets the PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTO table.</summary>
        public PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTODataTable PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTO { get { return (PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTODataTable)this.Tables["PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTO"]; } }
        #endregion

        #region Delegates
        /// <summary>
        /// This is the handler signature for the typed EVENT row events. EVENTDataTable's
        /// OnRowChanged, OnRowChanging, OnRowDeleted and OnRowDeleting overrides build the
        /// EVENTRowChangeEvent these handlers receive.
        /// </summary>
        public delegate void EVENTRowChangeEventHandler(object sender, EVENTRowChangeEvent e);
        /// <summary>
        /// This is the handler type of the four events declared on PLATFORMUSERCONTACTDataTable.
        /// Its handlers receive a PLATFORMUSERCONTACTRowChangeEvent carrying the row and its
        /// DataRowAction.
        /// </summary>
        public delegate void PLATFORMUSERCONTACTRowChangeEventHandler(object sender, PLATFORMUSERCONTACTRowChangeEvent e);
        #endregion

        #region Private methods
        /// <summary>
        /// All tables must be added before the relations. Each AddRelation call reads columns
        /// through table properties that look the tables up by name. A table added later would
        /// yield null there, and the Columns access would throw.
        /// </summary>
        private void InitClass() {
            // DataSetName becomes the root element name when the DataSet is written to or read
            // from XML.
            this.DataSetName = "SessionDataset";
            // DOCUMENT and EVENT take part in no relation. Their rows are reached only through
            // their own tables.
            this.Tables.Add(new DOCUMENTDataTable());
            this.Tables.Add(new EVENTDataTable());
            this.Tables.Add(new PLATFORMDOMAINDataTable());
            this.Tables.Add(new PLATFORMUSERDataTable());
            this.Tables.Add(new PLATFORMUSERCONTACTDataTable());
            this.Tables.Add(new PLATFORMUSERPROFILEDataTable());
            this.Tables.Add(new PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTODataTable());
            this.Tables.Add(new PLATFORMUSERPROFILERULEDataTable());
            this.Tables.Add(new PLATFORMUSERRULEDataTable());
            this.Tables.Add(new PLATFORMUSERWORKGROUPDataTable());
            this.Tables.Add(new PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTODataTable());
            // The parent is PLATFORMDOMAIN.ID and the child is PLATFORMUSER.PLATFORMDOMAIN_ID.
            // PLATFORMUSERRow.PLATFORMDOMAINRow reads and writes through this name.
            this.AddRelation("FK_PLATFORMUSER_PLATFORMDOMAIN", this.PLATFORMDOMAIN.Columns["ID"], this.PLATFORMUSER.Columns["PLATFORMDOMAIN_ID"]);
            // The child column comes from the typed PLATFORMUSERCONTACT accessor, which returns
            // the DataColumn cached in that table's field rather than looking it up by name.
            this.AddRelation("FK_PLATFORMUSERCONTACT_PLATFORMUSER", this.PLATFORMUSER.Columns["ID"], this.PLATFORMUSERCONTACT.PLATFORMUSER_IDColumn);
            // This relation and the next meet on the profile link table, one from each side.
            // Together they give the path from user to profiles to rules:
            // GetPLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTORows yields link rows, each link row's
            // PLATFORMUSERPROFILERow gives its profile, and GetPLATFORMUSERPROFILERULERows gives
            // that profile's rules.
            this.AddRelation("FK_PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO_PLATFORMUSER", this.PLATFORMUSER.Columns["ID"], this.PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO.Columns["PLATFORMUSER_ID"]);
            this.AddRelation("FK_PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO_PLATFORMUSERPROFILE", this.PLATFORMUSERPROFILE.Columns["ID"], this.PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO.Columns["PLATFORMUSERPROFILE_ID"]);
            // Profile rules hang off PLATFORMUSERPROFILE.ID, the last step of the
            // user-to-profile-to-rule path.
            this.AddRelation("FK_PLATFORMUSERPROFILERULE_PLATFORMUSERPROFILE", this.PLATFORMUSERPROFILE.Columns["ID"], this.PLATFORMUSERPROFILERULE.Columns["PLATFORMUSERPROFILE_ID"]);
            // User rules hang directly off PLATFORMUSER.ID, next to the rules the user gets
            // through profiles.
            this.AddRelation("FK_PLATFORMUSERRULE_PLATFORMUSER", this.PLATFORMUSER.Columns["ID"], this.PLATFORMUSERRULE.Columns["PLATFORMUSER_ID"]);
            // Only the workgroup side of the workgroup link table is related. Its PLATFORMUSER_ID
            // is matched to users by value, with no relation.
            this.AddRelation("FK_PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTO_PLATFORMUSERWORKGROUP", this.PLATFORMUSERWORKGROUP.Columns["ID"], this.PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTO.Columns["PLATFORMUSERWORKGROUP_ID"]);
        }

        // Relations carry no constraint, so the tables can be filled in any order.
        private void AddRelation(string aRelationName, DataColumn aParentColumn, DataColumn aChildColumn) {
            // DataRelationCollection.Add throws DuplicateNameException when a relation name is
            // already present, so each name passed here must be unique.
            this.Relations.Add(new DataRelation(aRelationName, aParentColumn, aChildColumn, false));
        }

        // Adds the permission entity and one rule script column per action kind ("RULE" + the upper-cased kind).
        private static void AddRuleColumns(DataTable aTable) {
            // This adds eleven string columns in a fixed order: the two that name the permission
            // entity, then the nine rule columns from RULECREATE to RULEVIEW. Both rule tables get
            // exactly this set after their owner key column.
            foreach (string tName in new string[] { "PERMISSION_ENTITYKIND", "PERMISSION_ENTITYNAME", "RULECREATE", "RULEDELETE", "RULEDUPLICATE",
                "RULEEDIT", "RULEEXPORT", "RULEFULLEDIT", "RULEIMPORT", "RULESEARCH", "RULEVIEW" }) {
                aTable.Columns.Add(tName, typeof(string));
            }
        }
        #endregion

        #region DOCUMENT
        /// <summary>Documents of the platform.</summary>
        public partial class DOCUMENTDataTable : TypedTableBase<DOCUMENTRow> {
            /// <summary>
            /// The ID key is followed by four string columns and two DateTime columns, EDITIONDATE
            /// and PUBLICATIONDATE.
            /// </summary>
            public DOCUMENTDataTable() {
                this.TableName = "DOCUMENT";
                DataTableColumns.AddIdColumn(this);
                this.Columns.Add("THUMBIMAGEURL", typeof(string));
                this.Columns.Add("AUTHORNAME", typeof(string));
                this.Columns.Add("CONTRIBUTORNAME", typeof(string));
                this.Columns.Add("EDITIONDATE", typeof(DateTime));
                this.Columns.Add("PUBLISHERNAME", typeof(string));
                this.Columns.Add("PUBLICATIONDATE", typeof(DateTime));
            }
            /// <summary>
            /// Each accessor looks its column up by name on every call. A name missing from the
            /// table makes the accessor return null.
            /// </summary>
            public DataColumn THUMBIMAGEURLColumn { get { return this.Columns["THUMBIMAGEURL"]; } }
            public DataColumn AUTHORNAMEColumn { get { return this.Columns["AUTHORNAME"]; } }
            public DataColumn CONTRIBUTORNAMEColumn { get { return this.Columns["CONTRIBUTORNAME"]; } }
            public DataColumn EDITIONDATEColumn { get { return this.Columns["EDITIONDATE"]; } }
            public DataColumn PUBLISHERNAMEColumn { get { return this.Columns["PUBLISHERNAME"]; } }
            public DataColumn PUBLICATIONDATEColumn { get { return this.Columns["PUBLICATIONDATE"]; } }
            /// <summary>
            /// This override makes rows of this table DOCUMENTRow objects.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DOCUMENTRow(builder); }
            protected override Type GetRowType() { return typeof(DOCUMENTRow); }
        }

        /// <summary>A row of DOCUMENT.</summary>
        public partial class DOCUMENTRow : DataRow {
            /// <summary>
            /// This field holds the owning table, cast once when the row is created.
            /// </summary>
            private DOCUMENTDataTable amd;
            internal DOCUMENTRow(DataRowBuilder rb) : base(rb) {
                // The cast holds because DOCUMENTDataTable.NewRowFromBuilder is what creates these
                // rows.
                this.amd = (DOCUMENTDataTable)this.Table;
            }
        }
        #endregion

        #region EVENT
        public partial class EVENTDataTable {
            /// <summary>
            /// This creates every EVENT column and keeps each DataColumn in its field for the typed
            /// accessors. The names come from StringDecoder.Decode by index, so changing an index
            /// changes the column name that loaded data must match.
            /// </summary>
            private void InitClass() {
                // Here ID is a plain long column, not the AddIdColumn auto-increment key. It
                // becomes the key only through PK_EVENT below.
                this.columnID = base.Columns.Add(StringDecoder.Decode(36712), typeof(long));
                this.columnPLATFORMDOMAIN_ID = base.Columns.Add(StringDecoder.Decode(34994), typeof(long));
                this.columnEVENTGROUP_ID = base.Columns.Add(StringDecoder.Decode(72531), typeof(long));
                // CREATIONDATE and MODIFICATIONDATE, like STARTTIME and ENDTIME further down, are
                // DateTime columns.
                this.columnCREATIONDATE = base.Columns.Add(StringDecoder.Decode(33378), typeof(DateTime));
                this.columnMODIFICATIONDATE = base.Columns.Add(StringDecoder.Decode(33371), typeof(DateTime));
                this.columnBOID = base.Columns.Add(StringDecoder.Decode(34963), typeof(string));
                this.columnFROMPLATFORMUSER_ID = base.Columns.Add(StringDecoder.Decode(34966), typeof(long));
                this.columnSUBJECT = base.Columns.Add(StringDecoder.Decode(34954), typeof(string));
                this.columnDESCRIPTION = base.Columns.Add(StringDecoder.Decode(35058), typeof(string));
                this.columnLOCATION = base.Columns.Add(StringDecoder.Decode(31060), typeof(string));
                this.columnSTARTTIME = base.Columns.Add(StringDecoder.Decode(100016), typeof(DateTime));
                this.columnENDTIME = base.Columns.Add(StringDecoder.Decode(100002), typeof(DateTime));
                this.columnVISIBILITY = base.Columns.Add(StringDecoder.Decode(35070), typeof(string));
                this.columnKIND = base.Columns.Add(StringDecoder.Decode(36049), typeof(string));
                this.columnBODY = base.Columns.Add(StringDecoder.Decode(35051), typeof(string));
                this.columnLINKURL = base.Columns.Add(StringDecoder.Decode(35054), typeof(string));
                this.columnPUBLISHERNAME = base.Columns.Add(StringDecoder.Decode(35030), typeof(string));
                this.columnLANGUAGECODE = base.Columns.Add(StringDecoder.Decode(35012), typeof(string));
                this.columnIMAGEURL = base.Columns.Add(StringDecoder.Decode(34867), typeof(string));
                this.columnTHUMBIMAGEURL = base.Columns.Add(StringDecoder.Decode(34874), typeof(string));
                // ISBODYHTML is the only bool column. The other columns are long, DateTime or
                // string.
                this.columnISBODYHTML = base.Columns.Add(StringDecoder.Decode(34856), typeof(bool));
                this.columnATTACHMENTFILEPATHS = base.Columns.Add(StringDecoder.Decode(34837), typeof(string));
                // With isPrimaryKey set to true, this constraint becomes the table's PrimaryKey. A
                // second row with an existing ID throws ConstraintException, and Rows.Find can
                // search by ID.
                this.Constraints.Add(new UniqueConstraint("PK_EVENT", new DataColumn[] { this.columnID }, true));
            }

            /// <summary>
            /// This override makes rows of this table EVENTRow objects, which the casts in the four
            /// event overrides rely on.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new EVENTRow(builder); }
            protected override Type GetRowType() { return typeof(EVENTRow); }

            /// <summary>
            /// The base call comes first so DataTable's own RowChanged subscribers run.
            /// EVENTRowChanged is then raised only when a handler is attached.
            /// </summary>
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.EVENTRowChanged != null)) {
                    this.EVENTRowChanged(this, new EVENTRowChangeEvent(((EVENTRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// This is the same pattern for the changing phase, which DataTable fires before the
            /// proposed change is applied to the row.
            /// </summary>
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.EVENTRowChanging != null)) {
                    this.EVENTRowChanging(this, new EVENTRowChangeEvent(((EVENTRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// This runs after a row has been deleted. The base RowDeleted event fires first, then
            /// EVENTRowDeleted if it has a handler.
            /// </summary>
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.EVENTRowDeleted != null)) {
                    this.EVENTRowDeleted(this, new EVENTRowChangeEvent(((EVENTRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// This runs before a delete takes effect. Handlers of EVENTRowDeleting still see the
            /// row in its pre-delete state.
            /// </summary>
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.EVENTRowDeleting != null)) {
                    this.EVENTRowDeleting(this, new EVENTRowChangeEvent(((EVENTRow)(e.Row)), e.Action));
                }
            }
        }

        /// <summary>A row of EVENT.</summary>
        public partial class EVENTRow : DataRow {
            internal EVENTRow(DataRowBuilder rb) : base(rb) { }
        }

        /// <summary>Arguments of an EVENTRow change event.</summary>
        public class EVENTRowChangeEvent : EventArgs {
            /// <summary>
            /// The row and action are set once in the constructor and are only read afterwards.
            /// </summary>
            private EVENTRow eventRow;
            private DataRowAction eventAction;
            public EVENTRowChangeEvent(EVENTRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            public EVENTRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        #endregion

        #region PLATFORMUSERCONTACT
        public partial class PLATFORMUSERCONTACTDataTable {
            /// <summary>
            /// There is one field per PLATFORMUSERCONTACT column. The Column accessors return these
            /// fields, and the row properties index through them. A field left unset makes its
            /// accessor return null, and a row indexing with it then fails.
            /// </summary>
            private DataColumn columnID, columnPLATFORMUSER_ID, columnCREATIONDATE, columnMODIFICATIONDATE, columnBOID,
                columnNAME, columnISREFERENCE, columnISPRIMARY, columnISNEVERCONTACT, columnISNEVERNOTIFY,
                columnGENERAL_DESCRIPTION, columnGENERAL_FIRSTNAME, columnGENERAL_LASTNAME, columnGENERAL_TITLE,
                columnGENERAL_IMAGEURL, columnGENERAL_PREFERREDCONTACTMETHOD, columnGENERAL_BIRTHDATE,
                columnCONTACT_EMAILADDRESS, columnCONTACT_PHONEOFFICE, columnCONTACT_PHONEMOBILE,
                columnCONTACT_PHONEHOME, columnCONTACT_FAXNUMBER, columnCONTACT_POSTALSTREET1,
                columnCONTACT_POSTALSTREET2, columnCONTACT_POSTALPOBOX, columnCONTACT_POSTALCITY,
                columnCONTACT_POSTALSTATE, columnCONTACT_POSTALCODE, columnCONTACT_COUNTRYCODE,
                columnCONTACT_GOOGLEPSEUDO, columnCONTACT_SKYPEPSEUDO, columnCONTACT_FACEBOOKPSEUDO,
                columnCOMPANY_JOBTITLE, columnCOMPANY_JOBDEPARTMENT, columnCOMPANY_JOBSERVICE,
                columnCOMPANY_JOBCOMPANYNAME, columnCOMPANY_ASSISTANT, columnCOMPANY_ASSISTANTPHONE,
                columnBACKGROUND_DESCRIPTION, columnMISC_DESCRIPTION, columnMISC_LINK1TITLE, columnMISC_LINK1URL,
                columnMISC_LINK2TITLE, columnMISC_LINK2URL;

            /// <summary>
            /// TableName is set first, then the columns are built inside a BeginInit/EndInit pair.
            /// </summary>
            public PLATFORMUSERCONTACTDataTable() {
                this.TableName = "PLATFORMUSERCONTACT";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// This copies a source table's settings but none of its columns or rows. The source
            /// must belong to a DataSet, because each comparison reads table.DataSet.
            /// </summary>
            internal PLATFORMUSERCONTACTDataTable(DataTable table) {
                this.TableName = table.TableName;
                // CaseSensitive is set only when the source's value differs from its DataSet's.
                // Otherwise this table keeps inheriting the value from whichever DataSet it joins.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared through ToString, which gives the culture name. A source at
                // fr-FR inside an en-US DataSet gives different strings, so Locale is copied. When
                // both are en-US, Locale is left unset.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                // Namespace follows the same rule: it is copied only when the source overrides its
                // DataSet's namespace.
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied whatever their values.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            /// <summary>
            /// This constructor is used when the table is deserialized. The base constructor
            /// restores its content from info, then InitVars runs against the restored columns.
            /// </summary>
            protected PLATFORMUSERCONTACTDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            /// <summary>
            /// These accessors return the cached fields directly, with no name lookup.
            /// </summary>
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn PLATFORMUSER_IDColumn { get { return this.columnPLATFORMUSER_ID; } }
            public DataColumn CREATIONDATEColumn { get { return this.columnCREATIONDATE; } }
            public DataColumn MODIFICATIONDATEColumn { get { return this.columnMODIFICATIONDATE; } }
            public DataColumn BOIDColumn { get { return this.columnBOID; } }
            public DataColumn NAMEColumn { get { return this.columnNAME; } }
            public DataColumn ISREFERENCEColumn { get { return this.columnISREFERENCE; } }
            public DataColumn ISPRIMARYColumn { get { return this.columnISPRIMARY; } }
            public DataColumn ISNEVERCONTACTColumn { get { return this.columnISNEVERCONTACT; } }
            public DataColumn ISNEVERNOTIFYColumn { get { return this.columnISNEVERNOTIFY; } }
            public DataColumn GENERAL_DESCRIPTIONColumn { get { return this.columnGENERAL_DESCRIPTION; } }
            public DataColumn GENERAL_FIRSTNAMEColumn { get { return this.columnGENERAL_FIRSTNAME; } }
            public DataColumn GENERAL_LASTNAMEColumn { get { return this.columnGENERAL_LASTNAME; } }
            public DataColumn GENERAL_TITLEColumn { get { return this.columnGENERAL_TITLE; } }
            public DataColumn GENERAL_IMAGEURLColumn { get { return this.columnGENERAL_IMAGEURL; } }
            public DataColumn GENERAL_PREFERREDCONTACTMETHODColumn { get { return this.columnGENERAL_PREFERREDCONTACTMETHOD; } }
            public DataColumn GENERAL_BIRTHDATEColumn { get { return this.columnGENERAL_BIRTHDATE; } }
            public DataColumn CONTACT_EMAILADDRESSColumn { get { return this.columnCONTACT_EMAILADDRESS; } }
            public DataColumn CONTACT_PHONEOFFICEColumn { get { return this.columnCONTACT_PHONEOFFICE; } }
            public DataColumn CONTACT_PHONEMOBILEColumn { get { return this.columnCONTACT_PHONEMOBILE; } }
            public DataColumn CONTACT_PHONEHOMEColumn { get { return this.columnCONTACT_PHONEHOME; } }
            public DataColumn CONTACT_FAXNUMBERColumn { get { return this.columnCONTACT_FAXNUMBER; } }
            public DataColumn CONTACT_POSTALSTREET1Column { get { return this.columnCONTACT_POSTALSTREET1; } }
            public DataColumn CONTACT_POSTALSTREET2Column { get { return this.columnCONTACT_POSTALSTREET2; } }
            public DataColumn CONTACT_POSTALPOBOXColumn { get { return this.columnCONTACT_POSTALPOBOX; } }
            public DataColumn CONTACT_POSTALCITYColumn { get { return this.columnCONTACT_POSTALCITY; } }
            public DataColumn CONTACT_POSTALSTATEColumn { get { return this.columnCONTACT_POSTALSTATE; } }
            public DataColumn CONTACT_POSTALCODEColumn { get { return this.columnCONTACT_POSTALCODE; } }
            public DataColumn CONTACT_COUNTRYCODEColumn { get { return this.columnCONTACT_COUNTRYCODE; } }
            public DataColumn CONTACT_GOOGLEPSEUDOColumn { get { return this.columnCONTACT_GOOGLEPSEUDO; } }
            public DataColumn CONTACT_SKYPEPSEUDOColumn { get { return this.columnCONTACT_SKYPEPSEUDO; } }
            public DataColumn CONTACT_FACEBOOKPSEUDOColumn { get { return this.columnCONTACT_FACEBOOKPSEUDO; } }
            public DataColumn COMPANY_JOBTITLEColumn { get { return this.columnCOMPANY_JOBTITLE; } }
            public DataColumn COMPANY_JOBDEPARTMENTColumn { get { return this.columnCOMPANY_JOBDEPARTMENT; } }
            public DataColumn COMPANY_JOBSERVICEColumn { get { return this.columnCOMPANY_JOBSERVICE; } }
            public DataColumn COMPANY_JOBCOMPANYNAMEColumn { get { return this.columnCOMPANY_JOBCOMPANYNAME; } }
            public DataColumn COMPANY_ASSISTANTColumn { get { return this.columnCOMPANY_ASSISTANT; } }
            public DataColumn COMPANY_ASSISTANTPHONEColumn { get { return this.columnCOMPANY_ASSISTANTPHONE; } }
            public DataColumn BACKGROUND_DESCRIPTIONColumn { get { return this.columnBACKGROUND_DESCRIPTION; } }
            public DataColumn MISC_DESCRIPTIONColumn { get { return this.columnMISC_DESCRIPTION; } }
            public DataColumn MISC_LINK1TITLEColumn { get { return this.columnMISC_LINK1TITLE; } }
            public DataColumn MISC_LINK1URLColumn { get { return this.columnMISC_LINK1URL; } }
            public DataColumn MISC_LINK2TITLEColumn { get { return this.columnMISC_LINK2TITLE; } }
            public DataColumn MISC_LINK2URLColumn { get { return this.columnMISC_LINK2URL; } }

            /// <summary>
            /// This is Rows.Count, which includes rows marked deleted until AcceptChanges removes
            /// them.
            /// </summary>
            public int Count { get { return this.Rows.Count; } }
            /// <summary>
            /// Access is by position in Rows order. An index outside 0 to Count-1 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public PLATFORMUSERCONTACTRow this[int index] { get { return (PLATFORMUSERCONTACTRow)this.Rows[index]; } }

            // Row changed, changing, deleted and deleting.
            public event PLATFORMUSERCONTACTRowChangeEventHandler aot;
            public event PLATFORMUSERCONTACTRowChangeEventHandler aos;
            public event PLATFORMUSERCONTACTRowChangeEventHandler aov;
            public event PLATFORMUSERCONTACTRowChangeEventHandler aou;
        }

        /// <summary>A row of PLATFORMUSERCONTACT.</summary>
        public partial class PLATFORMUSERCONTACTRow : DataRow {
            /// <summary>
            /// The owning table is cached once, so every property reaches its column through the
            /// typed accessors.
            /// </summary>
            private PLATFORMUSERCONTACTDataTable tablePLATFORMUSERCONTACT;
            /// <summary>
            /// The cast holds for rows created by this table, since the row constructor receives a
            /// builder from the table that owns the row.
            /// </summary>
            internal PLATFORMUSERCONTACTRow(DataRowBuilder rb) : base(rb) {
                this.tablePLATFORMUSERCONTACT = (PLATFORMUSERCONTACTDataTable)this.Table;
            }
            /// <summary>
            /// Values are indexed by DataColumn object instead of by name. The long cast throws
            /// InvalidCastException if the cell is DBNull.
            /// </summary>
            public long ID { get { return (long)this[this.tablePLATFORMUSERCONTACT.IDColumn]; } set { this[this.tablePLATFORMUSERCONTACT.IDColumn] = value; } }
            public long PLATFORMUSER_ID { get { return (long)this[this.tablePLATFORMUSERCONTACT.PLATFORMUSER_IDColumn]; } set { this[this.tablePLATFORMUSERCONTACT.PLATFORMUSER_IDColumn] = value; } }
            public string NAME { get { return (string)this[this.tablePLATFORMUSERCONTACT.NAMEColumn]; } set { this[this.tablePLATFORMUSERCONTACT.NAMEColumn] = value; } }
            /// <summary>
            /// ISPRIMARY casts to bool, so a DBNull cell throws InvalidCastException.
            /// </summary>
            public bool ISPRIMARY { get { return (bool)this[this.tablePLATFORMUSERCONTACT.ISPRIMARYColumn]; } set { this[this.tablePLATFORMUSERCONTACT.ISPRIMARYColumn] = value; } }
            /// <summary>
            /// The contact string columns may be DBNull. Call the matching Is...Null check, such as
            /// IsCONTACT_EMAILADDRESSNull, before reading, since the cast throws on DBNull.
            /// </summary>
            public string CONTACT_EMAILADDRESS { get { return (string)this[this.tablePLATFORMUSERCONTACT.CONTACT_EMAILADDRESSColumn]; } set { this[this.tablePLATFORMUSERCONTACT.CONTACT_EMAILADDRESSColumn] = value; } }
            public string CONTACT_PHONEOFFICE { get { return (string)this[this.tablePLATFORMUSERCONTACT.CONTACT_PHONEOFFICEColumn]; } set { this[this.tablePLATFORMUSERCONTACT.CONTACT_PHONEOFFICEColumn] = value; } }
            public string CONTACT_PHONEMOBILE { get { return (string)this[this.tablePLATFORMUSERCONTACT.CONTACT_PHONEMOBILEColumn]; } set { this[this.tablePLATFORMUSERCONTACT.CONTACT_PHONEMOBILEColumn] = value; } }
            public bool IsNAMENull() { return this.IsNull(this.tablePLATFORMUSERCONTACT.NAMEColumn); }
            public bool IsCONTACT_EMAILADDRESSNull() { return this.IsNull(this.tablePLATFORMUSERCONTACT.CONTACT_EMAILADDRESSColumn); }
            public bool IsCONTACT_PHONEOFFICENull() { return this.IsNull(this.tablePLATFORMUSERCONTACT.CONTACT_PHONEOFFICEColumn); }
            public bool IsCONTACT_PHONEMOBILENull() { return this.IsNull(this.tablePLATFORMUSERCONTACT.CONTACT_PHONEMOBILEColumn); }
        }

        /// <summary>Arguments of a PLATFORMUSERCONTACTRow change event.</summary>
        public class PLATFORMUSERCONTACTRowChangeEvent : EventArgs {
            /// <summary>
            /// The row and action are set once in the constructor and only read afterwards.
            /// </summary>
            private PLATFORMUSERCONTACTRow eventRow;
            private DataRowAction eventAction;
            public PLATFORMUSERCONTACTRowChangeEvent(PLATFORMUSERCONTACTRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            public PLATFORMUSERCONTACTRow Row { get { return this.eventRow; } }
            public DataRowAction Action { get { return this.eventAction; } }
        }
        #endregion

        #region PLATFORMDOMAIN
        /// <summary>Domains of the platform users; a customer domain has a CLIENT_ID.</summary>
        public partial class PLATFORMDOMAINDataTable : TypedTableBase<PLATFORMDOMAINRow> {
            /// <summary>
            /// CLIENT_ID is a long column that may be DBNull. IsCLIENT_IDNull tells customer
            /// domains apart from the others.
            /// </summary>
            public PLATFORMDOMAINDataTable() {
                this.TableName = "PLATFORMDOMAIN";
                DataTableColumns.AddIdColumn(this);
                this.Columns.Add("NAME", typeof(string));
                this.Columns.Add("ALIAS", typeof(string));
                this.Columns.Add("CLIENT_ID", typeof(long));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PLATFORMDOMAINRow(builder); }
            protected override Type GetRowType() { return typeof(PLATFORMDOMAINRow); }
        }

        /// <summary>A row of PLATFORMDOMAIN.</summary>
        public partial class PLATFORMDOMAINRow : DataRow {
            internal PLATFORMDOMAINRow(DataRowBuilder rb) : base(rb) { }
            public string ALIAS { get { return (string)this["ALIAS"]; } set { this["ALIAS"] = value; } }
            public bool IsCLIENT_IDNull() { return this.IsNull("CLIENT_ID"); }
        }
        #endregion

        #region PLATFORMUSER
        /// <summary>Users of the platform.</summary>
        public partial class PLATFORMUSERDataTable : TypedTableBase<PLATFORMUSERRow> {
            /// <summary>
            /// PLATFORMDOMAIN_ID is the child column of FK_PLATFORMUSER_PLATFORMDOMAIN. LOGIN, KIND
            /// and the two culture columns are strings.
            /// </summary>
            public PLATFORMUSERDataTable() {
                this.TableName = "PLATFORMUSER";
                DataTableColumns.AddIdColumn(this);
                this.Columns.Add("PLATFORMDOMAIN_ID", typeof(long));
                this.Columns.Add("LOGIN", typeof(string));
                this.Columns.Add("KIND", typeof(string));
                this.Columns.Add("DEFAULTUICULTURE", typeof(string));
                this.Columns.Add("DEFAULTCULTURE", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PLATFORMUSERRow(builder); }
            protected override Type GetRowType() { return typeof(PLATFORMUSERRow); }
        }

        /// <summary>A row of PLATFORMUSER.</summary>
        public partial class PLATFORMUSERRow : DataRow {
            internal PLATFORMUSERRow(DataRowBuilder rb) : base(rb) { }
            public long ID { get { return (long)this["ID"]; } set { this["ID"] = value; } }
            public long PLATFORMDOMAIN_ID { get { return (long)this["PLATFORMDOMAIN_ID"]; } set { this["PLATFORMDOMAIN_ID"] = value; } }
            public string LOGIN { get { return (string)this["LOGIN"]; } set { this["LOGIN"] = value; } }
            public string KIND { get { return (string)this["KIND"]; } set { this["KIND"] = value; } }
            public string DEFAULTUICULTURE { get { return (string)this["DEFAULTUICULTURE"]; } set { this["DEFAULTUICULTURE"] = value; } }
            /// <summary>
            /// DEFAULTUICULTURE may be DBNull. Check it here before reading the property, whose
            /// cast would throw.
            /// </summary>
            public bool IsDEFAULTUICULTURENull() { return this.IsNull("DEFAULTUICULTURE"); }
            /// <summary>
            /// This goes through FK_PLATFORMUSER_PLATFORMDOMAIN. The getter returns null when no
            /// PLATFORMDOMAIN row has this user's PLATFORMDOMAIN_ID, which the unconstrained
            /// relation allows. The setter copies the domain row's ID into PLATFORMDOMAIN_ID.
            /// </summary>
            public PLATFORMDOMAINRow PLATFORMDOMAINRow {
                get { return (PLATFORMDOMAINRow)this.GetParentRow(this.Table.ParentRelations["FK_PLATFORMUSER_PLATFORMDOMAIN"]); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_PLATFORMUSER_PLATFORMDOMAIN"]); }
            }
            /// <summary>
            /// It returns the contacts whose PLATFORMUSER_ID equals this user's ID, or an empty
            /// array when there are none. The typed cast holds because the contact table creates
            /// PLATFORMUSERCONTACTRow rows.
            /// </summary>
            public PLATFORMUSERCONTACTRow[] GetPLATFORMUSERCONTACTRows() {
                return (PLATFORMUSERCONTACTRow[])this.GetChildRows(this.Table.ChildRelations["FK_PLATFORMUSERCONTACT_PLATFORMUSER"]);
            }
            /// <summary>
            /// These are the profile link rows for this user. Each one leads to a profile through
            /// PLATFORMUSERPROFILERow.
            /// </summary>
            public PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTORow[] GetPLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTORows() {
                return (PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTORow[])this.GetChildRows(this.Table.ChildRelations["FK_PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO_PLATFORMUSER"]);
            }
            /// <summary>
            /// These are the rules assigned directly to this user, matched on PLATFORMUSER_ID.
            /// </summary>
            public PLATFORMUSERRULERow[] GetPLATFORMUSERRULERows() {
                return (PLATFORMUSERRULERow[])this.GetChildRows(this.Table.ChildRelations["FK_PLATFORMUSERRULE_PLATFORMUSER"]);
            }
        }
        #endregion

        #region PLATFORMUSERPROFILE
        /// <summary>Profiles that can be assigned to users.</summary>
        public partial class PLATFORMUSERPROFILEDataTable : TypedTableBase<PLATFORMUSERPROFILERow> {
            /// <summary>
            /// Only NAME follows the ID key. PLATFORMUSERPROFILERULE and the profile link table
            /// point at this ID.
            /// </summary>
            public PLATFORMUSERPROFILEDataTable() {
                this.TableName = "PLATFORMUSERPROFILE";
                DataTableColumns.AddIdColumn(this);
                this.Columns.Add("NAME", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PLATFORMUSERPROFILERow(builder); }
            protected override Type GetRowType() { return typeof(PLATFORMUSERPROFILERow); }
        }

        /// <summary>A row of PLATFORMUSERPROFILE.</summary>
        public partial class PLATFORMUSERPROFILERow : DataRow {
            internal PLATFORMUSERPROFILERow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// It returns the rule rows whose PLATFORMUSERPROFILE_ID equals this profile's ID, or
            /// an empty array when there are none.
            /// </summary>
            public PLATFORMUSERPROFILERULERow[] GetPLATFORMUSERPROFILERULERows() {
                return (PLATFORMUSERPROFILERULERow[])this.GetChildRows(this.Table.ChildRelations["FK_PLATFORMUSERPROFILERULE_PLATFORMUSERPROFILE"]);
            }
        }
        #endregion

        #region PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO
        /// <summary>Profiles assigned to each user.</summary>
        public partial class PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTODataTable : TypedTableBase<PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTORow> {
            /// <summary>
            /// This link table has no ID and no key. A user holding three profiles has three rows
            /// here, and a repeated pair is kept.
            /// </summary>
            public PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTODataTable() {
                this.TableName = "PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO";
                this.Columns.Add("PLATFORMUSER_ID", typeof(long));
                this.Columns.Add("PLATFORMUSERPROFILE_ID", typeof(long));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTORow(builder); }
            protected override Type GetRowType() { return typeof(PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTORow); }
        }

        /// <summary>A row of PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO.</summary>
        public partial class PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTORow : DataRow {
            internal PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTORow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The profile is found through this link row's PLATFORMUSERPROFILE_ID. The getter
            /// returns null when no profile has that ID, and the setter copies the given profile's
            /// ID into that column.
            /// </summary>
            public PLATFORMUSERPROFILERow PLATFORMUSERPROFILERow {
                get { return (PLATFORMUSERPROFILERow)this.GetParentRow(this.Table.ParentRelations["FK_PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO_PLATFORMUSERPROFILE"]); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_PLATFORMUSER_PLATFORMUSERPROFILE_ASSIGNEDTO_PLATFORMUSERPROFILE"]); }
            }
        }
        #endregion

        #region PLATFORMUSERPROFILERULE
        /// <summary>Rule scripts of a profile, per permission entity and action kind.</summary>
        public partial class PLATFORMUSERPROFILERULEDataTable : TypedTableBase<PLATFORMUSERPROFILERULERow> {
            /// <summary>
            /// PLATFORMUSERPROFILE_ID comes first, then the eleven rule columns from
            /// AddRuleColumns. There is no ID key, so a rule row is identified by its profile and
            /// permission entity.
            /// </summary>
            public PLATFORMUSERPROFILERULEDataTable() {
                this.TableName = "PLATFORMUSERPROFILERULE";
                this.Columns.Add("PLATFORMUSERPROFILE_ID", typeof(long));
                AddRuleColumns(this);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PLATFORMUSERPROFILERULERow(builder); }
            protected override Type GetRowType() { return typeof(PLATFORMUSERPROFILERULERow); }
        }

        /// <summary>A row of PLATFORMUSERPROFILERULE.</summary>
        public partial class PLATFORMUSERPROFILERULERow : DataRow {
            internal PLATFORMUSERPROFILERULERow(DataRowBuilder rb) : base(rb) { }
            public string PERMISSION_ENTITYKIND { get { return (string)this["PERMISSION_ENTITYKIND"]; } set { this["PERMISSION_ENTITYKIND"] = value; } }
            public string PERMISSION_ENTITYNAME { get { return (string)this["PERMISSION_ENTITYNAME"]; } set { this["PERMISSION_ENTITYNAME"] = value; } }
        }
        #endregion

        #region PLATFORMUSERRULE
        /// <summary>Rule scripts of a user, per permission entity and action kind.</summary>
        public partial class PLATFORMUSERRULEDataTable : TypedTableBase<PLATFORMUSERRULERow> {
            /// <summary>
            /// This has the same shape as the profile rule table, with PLATFORMUSER_ID as the owner
            /// column.
            /// </summary>
            public PLATFORMUSERRULEDataTable() {
                this.TableName = "PLATFORMUSERRULE";
                this.Columns.Add("PLATFORMUSER_ID", typeof(long));
                AddRuleColumns(this);
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PLATFORMUSERRULERow(builder); }
            protected override Type GetRowType() { return typeof(PLATFORMUSERRULERow); }
        }

        /// <summary>A row of PLATFORMUSERRULE.</summary>
        public partial class PLATFORMUSERRULERow : DataRow {
            internal PLATFORMUSERRULERow(DataRowBuilder rb) : base(rb) { }
            public string PERMISSION_ENTITYKIND { get { return (string)this["PERMISSION_ENTITYKIND"]; } set { this["PERMISSION_ENTITYKIND"] = value; } }
            public string PERMISSION_ENTITYNAME { get { return (string)this["PERMISSION_ENTITYNAME"]; } set { this["PERMISSION_ENTITYNAME"] = value; } }
        }
        #endregion

        #region PLATFORMUSERWORKGROUP
        /// <summary>Workgroups of platform users.</summary>
        public partial class PLATFORMUSERWORKGROUPDataTable : TypedTableBase<PLATFORMUSERWORKGROUPRow> {
            /// <summary>
            /// NAME follows the ID key. Membership is kept in
            /// PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTO.
            /// </summary>
            public PLATFORMUSERWORKGROUPDataTable() {
                this.TableName = "PLATFORMUSERWORKGROUP";
                DataTableColumns.AddIdColumn(this);
                this.Columns.Add("NAME", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PLATFORMUSERWORKGROUPRow(builder); }
            protected override Type GetRowType() { return typeof(PLATFORMUSERWORKGROUPRow); }
        }

        /// <summary>A row of PLATFORMUSERWORKGROUP.</summary>
        public partial class PLATFORMUSERWORKGROUPRow : DataRow {
            internal PLATFORMUSERWORKGROUPRow(DataRowBuilder rb) : base(rb) { }
            public long ID { get { return (long)this["ID"]; } set { this["ID"] = value; } }
            /// <summary>
            /// It returns the link rows whose PLATFORMUSERWORKGROUP_ID equals this workgroup's ID.
            /// Each one gives a member's PLATFORMUSER_ID.
            /// </summary>
            public PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTORow[] GetPLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTORows() {
                return (PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTORow[])this.GetChildRows(this.Table.ChildRelations["FK_PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTO_PLATFORMUSERWORKGROUP"]);
            }
        }
        #endregion

        #region PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTO
        /// <summary>Members of each workgroup, one row per member user.</summary>
        public partial class PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTODataTable : TypedTableBase<PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTORow> {
            /// <summary>
            /// This link table has no ID and no key, so the same user and workgroup pair can appear
            /// more than once.
            /// </summary>
            public PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTODataTable() {
                this.TableName = "PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTO";
                this.Columns.Add("PLATFORMUSER_ID", typeof(long));
                this.Columns.Add("PLATFORMUSERWORKGROUP_ID", typeof(long));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTORow(builder); }
            protected override Type GetRowType() { return typeof(PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTORow); }
        }

        /// <summary>A row of PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTO.</summary>
        public partial class PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTORow : DataRow {
            internal PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTORow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// This is the member user's ID. No relation reaches PLATFORMUSER from here, so the
            /// user row is found by comparing with PLATFORMUSER.ID.
            /// </summary>
            public long PLATFORMUSER_ID { get { return (long)this["PLATFORMUSER_ID"]; } set { this["PLATFORMUSER_ID"] = value; } }
        }
        #endregion
    }
}
