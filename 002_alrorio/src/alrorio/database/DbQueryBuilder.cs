/*
 * Turns query definitions into SQL-like command text for three dialects: backtick quoting for
 * mysql, an xml form that writes data modules by name with '|' separators, and square brackets for
 * every other provider. Each public BuildQuery overload makes a TaskLog chained to the session's
 * or the application's log and takes that owner's script interpreter. It then asks the connection
 * manager for the provider of the definition's data module and hands off to the matching private
 * builder, which appends clauses to the out string. Union sub-queries re-enter the public
 * BuildQuery, and table-IO sequences are resolved against the DbDataTableIOs list. The remaining
 * public methods only assemble DbDataQueryAdvanced objects for a later BuildQuery call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Globalization;
using draretra.data.database;
using draretra.data.objects;
using draretra.data.database.io;
using draretra.system.script;
using draretra.system.tracking;
using alrorio.session;
using alrorio.application;

namespace alrorio.database
{
    /// <summary>
    /// Purpose: Query Builder
    /// </summary>
    public class DbQueryBuilder
    {
        #region Variables declaration

        /// <summary>
        /// Resolves data modules to database names and supplies the current time stamp for
        /// duplicated rows. It is assigned only in the constructor, from the connection manager, so
        /// it stays null when no connection manager is given.
        /// </summary>
        private ApplicationManager mApplicationManager;
        /// <summary>
        /// Supplies the session manager, the provider of each data module, and the OleDb
        /// connections opened to read table columns and primary keys. Every public BuildQuery
        /// overload calls into it before doing anything else.
        /// </summary>
        private DbConnectionManager mDbConnectionManager;
        /// <summary>
        /// IO definitions searched by GetDbDataTableIODefinition. The sequence overload of
        /// BuildQuery resolves each of its ids against this list, so a definition must be added
        /// here before a sequence that names it is built.
        /// </summary>
        private List<DbDataTableIO> mDbDataTableIOs = new List<DbDataTableIO>();
        /// <summary>
        /// Sequences of IO definition ids, kept for callers through DbIOSequences. The sequence
        /// overload of BuildQuery takes the sequence to build as a parameter rather than picking it
        /// from here.
        /// </summary>
        private List<DbDataTableIOSequence> mDbIOSequences = new List<DbDataTableIOSequence>();

        #endregion

        #region Properties

        /// <summary>
        /// Gets & Sets the collection of Data Table IO Definition
        /// </summary>
        public List<DbDataTableIO> DbDataTableIOs
        {
            get { return mDbDataTableIOs; }
            // Assigning replaces the whole list. A null list makes the next
            // GetDbDataTableIODefinition call throw as soon as its foreach starts, and the
            // sequence overload of BuildQuery throws with it.
            set { mDbDataTableIOs = value; }
        }

        /// <summary>
        /// Gets & Sets the collection of Sequences of Data Table IO Definition
        /// </summary>
        public List<DbDataTableIOSequence> DbIOSequences
        {
            get { return mDbIOSequences; }
            set { mDbIOSequences = value; }
        }

        #endregion

        #region Constructors & Destructors
        /// <summary>
        /// Constructors of the Query Builder
        /// </summary>
        /// <param name="aDbConnectionManager"></param>
        public DbQueryBuilder(DbConnectionManager aDbConnectionManager)
        {
            // Stored even when null. Every public BuildQuery overload calls GetSessionManager on
            // this field first, so building a query requires a non-null connection manager.
            mDbConnectionManager = aDbConnectionManager;
            // The application manager is captured once, here. Later branches that test the
            // connection manager's GetApplicationManager still read this captured field, which
            // came from the same call.
            if (aDbConnectionManager != null)
                mApplicationManager = aDbConnectionManager.GetApplicationManager();
        }

        #endregion

        #region Methods DbQueryBuilder

        /// <summary>
        /// Gets the DbConnectionManager 
        /// </summary>
        /// <returns></returns>
        public DbConnectionManager GetDbConnectionManager()
        {
            // The duplicate-row builders use this accessor to open a connection and to read column
            // and primary-key metadata for the table being copied.
            return mDbConnectionManager;
        }

        /// <summary>
        /// Gets the Data Table IO Definition corresponding to the given identifier
        /// </summary>
        /// <param name="aId"></param>
        /// <returns></returns>
        public DbDataTableIO GetDbDataTableIODefinition(string aId)
        {
            // A linear scan in list order. When two definitions share an id, ignoring case, the
            // one added first is returned and the later one can never be reached through this
            // method.
            foreach (DbDataTableIO lDbDataTableIO in mDbDataTableIOs)
            {
                // Both sides are upper-cased, so 'orders' matches 'ORDERS'. A null aId, or a
                // definition whose Id is null, throws NullReferenceException on this line.
                if (lDbDataTableIO.Id.ToUpper().Equals(aId.ToUpper()))
                    return lDbDataTableIO;
            }
            // Null means the id is unknown, including when the list is empty. The sequence
            // overload turns this result into a logged error and produces no query for that id.
            return null;
        }

        /// <summary>
        /// Generates a Valid query from a simple query definition
        /// </summary>
        /// <param name="aDbDataQuery"></param>
        /// <param name="aQuery"></param>
        /// <returns></returns>
        public TaskLog BuildQuery(DbDataQuerySimple aDbDataQuery, out string aQuery)
        {
            // The out parameter has to be set on every path. The empty string is what callers get
            // when the definition is null or when building fails before any text is written.
            aQuery = "";

            TaskLog lTaskLog = null;
            ScriptInterpreter lScriptInterpreter = null;

            // The parent log and the interpreter come from the session manager when there is one,
            // otherwise from the application manager. With neither, a standalone log is created
            // and no interpreter is available.
            if (mDbConnectionManager.GetSessionManager() != null)
            {
                // The child log is created in keepErrors mode with the session's log as parent.
                // MergeParentTaskResults is called on it below only when this build recorded an
                // error or exception.
                lTaskLog = new TaskLog(mDbConnectionManager.GetSessionManager().TaskLog,
                    TaskLog.LogMode.keepErrors);
                lScriptInterpreter = mDbConnectionManager.GetSessionManager().ScriptInterpreter;
            }
            else if (mDbConnectionManager.GetApplicationManager() != null)
            {
                lTaskLog = new TaskLog(mApplicationManager.TaskLog,
                    TaskLog.LogMode.keepErrors);
                // The test above asks the connection manager, but the log and interpreter are
                // taken from the field captured in the constructor, which was obtained from that
                // same GetApplicationManager call.
                lScriptInterpreter = mApplicationManager.ScriptInterpreter;
            }
            else
            {
                // No interpreter is set on this path. A field marked IsNameAsScript or IsGlobal
                // then makes a private builder call Interpret on null, and the catch below logs
                // the resulting exception.
                lTaskLog = new TaskLog();
            }

            // A null definition is recorded as an error. No provider is looked up and nothing is
            // built, so aQuery stays empty.
            if (aDbDataQuery == null)
            {
                lTaskLog.AddTaskError("", TaskResult.TaskResultCriticality.error,
                    "", "The new data table IO def. (id=" +
                    (aDbDataQuery == null || aDbDataQuery.Name == null ? "[null]" : aDbDataQuery.Name)
                    + "");
            }
            else
            {
                try
                {
                    // Only the provider of the query's own data module chooses the dialect. Joined
                    // tables and fields from other modules are written in that same dialect.
                    DbProvider lDbProvider =
                       mDbConnectionManager.GetDatabaseProviderOfDataModule(aDbDataQuery.DataModule);

                    if (mApplicationManager != null)
                        mApplicationManager.GetDatabaseName(aDbDataQuery.DataModule);

                    // These variables are passed to every expression evaluation and script
                    // interpretation during the build. The sl_provider entry lets scripts see
                    // which dialect is being produced.
                    Hashtable lVariables = new Hashtable();
                    lVariables.Add("sl_provider", lDbProvider);

                    // mysql and xml have their own builders, and any other provider value falls
                    // through to the square-bracket builder. Overload resolution on
                    // DbDataQuerySimple picks the simple variant of each.
                    switch (lDbProvider)
                    {
                        case DbProvider.mysql:
                            BuildQuery_MySql(lTaskLog, lScriptInterpreter, aDbDataQuery, lVariables, out aQuery);
                            break;
                        case DbProvider.xml:
                            BuildQuery_Xml(lTaskLog, lScriptInterpreter, aDbDataQuery, lVariables, out aQuery);
                            break;
                        default:
                            BuildQuery_Default(lTaskLog, lScriptInterpreter, aDbDataQuery, lVariables, out aQuery);
                            break;
                    }
                }
                catch (Exception e)
                {
                    // aQuery is passed by reference into the private builder, so text appended
                    // before the exception stays in it and is copied into the error detail next to
                    // the exception text.
                    lTaskLog.AddTaskError("290913-1228" +
                        (aDbDataQuery.Name == null ? "[null]" : aDbDataQuery.Name)
                        + ").",
                        TaskResult.TaskResultCriticality.error, "",
                        e.ToString() + System.Environment.NewLine + aQuery + ").");
                }
            }
            // MergeParentTaskResults is called only when this build recorded errors or exceptions.
            // A successful build skips the call.
            if (lTaskLog.HasTaskErrorsOrExceptions())
            {
                lTaskLog.MergeParentTaskResults();
            }
            // Never null in this overload, because one of the three branches above always assigns
            // the log.
            return lTaskLog;
        }

        /// <summary>
        /// Generates a Valid query from an advanced query definition
        /// </summary>
        /// <param name="aDbDataQuery"></param>
        /// <param name="aQuery"></param>
        /// <returns></returns>
        public TaskLog BuildQuery(DbDataQueryAdvanced aDbDataQuery, out string aQuery)
        {
            // Same out contract as the simple overload: the string stays empty unless a private
            // builder writes text into it.
            aQuery = "";

            TaskLog lTaskLog = null;
            ScriptInterpreter lScriptInterpreter = null;

            // The log and interpreter are chosen in the same order as in the simple overload:
            // session manager first, then application manager, then a standalone log with no
            // interpreter.
            if (mDbConnectionManager.GetSessionManager() != null)
            {
                lTaskLog = new TaskLog(mDbConnectionManager.GetSessionManager().TaskLog,
                    TaskLog.LogMode.keepErrors);
                lScriptInterpreter = mDbConnectionManager.GetSessionManager().ScriptInterpreter;
            }
            else if (mDbConnectionManager.GetApplicationManager() != null)
            {
                lTaskLog = new TaskLog(mApplicationManager.TaskLog,
                    TaskLog.LogMode.keepErrors);
                lScriptInterpreter = mApplicationManager.ScriptInterpreter;
            }
            else
            {
                lTaskLog = new TaskLog();
            }

            // A null advanced definition is recorded as an error, and both the provider lookup and
            // the building step are skipped.
            if (aDbDataQuery == null)
            {
                lTaskLog.AddTaskError("", TaskResult.TaskResultCriticality.error,
                    "", "The new data table IO def. (id=" +
                    (aDbDataQuery == null || aDbDataQuery.Name == null ? "[null]" : aDbDataQuery.Name)
                    + "");
            }
            else
            {
                try
                {
                    // Only the top-level data module decides the dialect. A union sub-query
                    // re-enters BuildQuery and resolves the provider of its own module.
                    DbProvider lDbProvider =
                       mDbConnectionManager.GetDatabaseProviderOfDataModule(aDbDataQuery.DataModule);

                    if (mApplicationManager != null)
                        mApplicationManager.GetDatabaseName(aDbDataQuery.DataModule);

                    // A fresh variable table is made on each call, so a nested union build carries
                    // its own sl_provider value.
                    Hashtable lVariables = new Hashtable();
                    lVariables.Add("sl_provider", lDbProvider);

                    // Overload resolution on DbDataQueryAdvanced routes to the advanced variants.
                    // These read WhereClause, GroupByClause and HavingClause instead of IdFields,
                    // and they require a non-null FromClause for selects.
                    switch (lDbProvider)
                    {
                        case DbProvider.mysql:
                            BuildQuery_MySql(lTaskLog, lScriptInterpreter, aDbDataQuery, lVariables, out aQuery);
                            break;
                        case DbProvider.xml:
                            BuildQuery_Xml(lTaskLog, lScriptInterpreter, aDbDataQuery, lVariables, out aQuery);
                            break;
                        default:
                            BuildQuery_Default(lTaskLog, lScriptInterpreter, aDbDataQuery, lVariables, out aQuery);
                            break;
                    }
                }
                catch (Exception e)
                {
                    // An exception from the provider lookup or from a builder, for example a null
                    // FromClause in an advanced select, is logged together with the partial query
                    // text instead of propagating to the caller.
                    lTaskLog.AddTaskError("290913-1228" +
                        (aDbDataQuery.Name == null ? "[null]" : aDbDataQuery.Name)
                        + ").",
                        TaskResult.TaskResultCriticality.error, "",
                        e.ToString() + System.Environment.NewLine + aQuery + ").");
                }
            }
            // The same rule as the simple overload: MergeParentTaskResults runs only when this
            // build recorded a failure.
            if (lTaskLog.HasTaskErrorsOrExceptions())
            {
                lTaskLog.MergeParentTaskResults();
            }
            // Callers should check this log for errors before using aQuery, because after a caught
            // exception aQuery can hold partial text.
            return lTaskLog;
        }

        /// <summary>
        /// Generates a Valid query used to generate DataTable IO files for importation/exportation
        /// </summary>
        /// <param name="aDbDataTableIODefinition"></param>
        /// <param name="aDbIOMode"></param>
        /// <param name="aDbDataTableFieldCollection"></param>
        /// <param name="aQuery"></param>
        /// <returns></returns>
        public TaskLog BuildQuery(DbDataTableIO aDbDataTableIODefinition, 
            DbIOMode aDbIOMode, DbDataTableFieldCollection aDbDataTableFieldCollection, 
            out string aQuery)
        {
            // Cleared first so the early null return below still satisfies the out parameter.
            aQuery = "";

            // Unlike the query overloads, a null definition returns a null log instead of a log
            // holding an error, so callers must test the result for null.
            if (aDbDataTableIODefinition == null) 
                return null;
            
            TaskLog lTaskLog = null;
            ScriptInterpreter lScriptInterpreter = null;

            // Same log and interpreter selection as the query overloads. Here the interpreter is
            // needed only to evaluate ExportWhereClause.
            if (mDbConnectionManager.GetSessionManager() != null)
            {
                lTaskLog = new TaskLog(mDbConnectionManager.GetSessionManager().TaskLog,
                    TaskLog.LogMode.keepErrors);
                lScriptInterpreter = mDbConnectionManager.GetSessionManager().ScriptInterpreter;
            }
            else if (mDbConnectionManager.GetApplicationManager() != null)
            {
                lTaskLog = new TaskLog(mApplicationManager.TaskLog,
                    TaskLog.LogMode.keepErrors);
                lScriptInterpreter = mApplicationManager.ScriptInterpreter;
            }
            else
            {
                lTaskLog = new TaskLog();
            }

            // The checks below are independent and all of them run, so one call can record several
            // errors. Building starts only when none of them recorded anything.
            if (aDbDataTableIODefinition.DataTable == null)
            {
                lTaskLog.AddTaskError("290913-1099", TaskResult.TaskResultCriticality.error,
                    "", "The new data table IO def. (id=" +
                    (aDbDataTableIODefinition.Id == null ? "[null]" : aDbDataTableIODefinition.Id)
                    + ") has not been properly instanciated: the DataTable var is null.");
            }

            // A DataModule is needed to find the provider and to build database-qualified names.
            // Once validation passes, the DataModule null tests further down in the export branch
            // are always true.
            if (aDbDataTableIODefinition.DataModule == null)
            {
                lTaskLog.AddTaskError("290913-1151", TaskResult.TaskResultCriticality.error,
                    "", "The new data table IO def. (id=" +
                    (aDbDataTableIODefinition.Id == null ? "[null]" : aDbDataTableIODefinition.Id)
                    + ") has not been properly instanciated: the DataModule var is null.");
            }

            // At least one key list must be non-empty. Example: no primary keys and one secondary
            // key passes; both lists null or both empty fails with this error.
            if ((aDbDataTableIODefinition.PrimaryKeyFields == null ||
                aDbDataTableIODefinition.PrimaryKeyFields.Count == 0) &&
                (aDbDataTableIODefinition.SecondaryKeyFields == null ||
                aDbDataTableIODefinition.SecondaryKeyFields.Count == 0))
            {
                lTaskLog.AddTaskError("291113-2129", TaskResult.TaskResultCriticality.error,
                    "", "The new data table IO def. (id=" +
                    (aDbDataTableIODefinition.Id == null ? "[null]" : aDbDataTableIODefinition.Id)
                    + ") has not been properly instanciated: no Primary or Secondery key field defined.");
            }

            // An optional field collection must name the same table and module as the definition.
            // C# string != is ordinal and case-sensitive, so 'Orders' and 'ORDERS' count as
            // different here. The single '|' evaluates both comparisons, which has no side
            // effects.
            if (aDbDataTableFieldCollection != null &&
                (aDbDataTableFieldCollection.DataTable != aDbDataTableIODefinition.DataTable |
                aDbDataTableFieldCollection.DataModule != aDbDataTableIODefinition.DataModule))
            {
                lTaskLog.AddTaskError("030314-2241", TaskResult.TaskResultCriticality.error,
                    "", "The new data table IO def. (id=" +
                    (aDbDataTableIODefinition.Id == null ? "[null]" : aDbDataTableIODefinition.Id)
                    + ") has not been properly configured: the IOFieldCollection does not indicate"
                    + " the same DataModule and DataTable as the corresponding IO Definition");
            }

            aQuery = "";
            // Building happens only after the validations above. Any error recorded there leaves
            // aQuery empty.
            if (!lTaskLog.HasTaskErrorsOrExceptions())
            {
                try
                {
                    // Provider of the definition's module. Only mysql produces an export query
                    // below.
                    DbProvider lDbProvider =
                       mDbConnectionManager.GetDatabaseProviderOfDataModule(aDbDataTableIODefinition.DataModule);

                    // This variable is reassigned before each database-qualified name written in
                    // the export branch, so this first value is replaced before it appears in the
                    // text.
                    string lDatabaseName = mApplicationManager.GetDatabaseName(aDbDataTableIODefinition.DataModule);

                    Hashtable lVariables = new Hashtable();
                    lVariables.Add("sl_provider", lDbProvider);

                    // Starts empty. If the connection cannot be opened, the column loop adds
                    // nothing and the SELECT list holds only the key columns read from other
                    // tables.
                    List<string> lColumns = new List<string>();
                    // Opens a connection for the definition's module just long enough to read the
                    // column names of its table, passing null for the first two arguments of
                    // GetTableColumns.
                    if (mDbConnectionManager != null && !mDbConnectionManager.OpenOleDbConnection_WithDataModule(
                        aDbDataTableIODefinition.DataModule).HasTaskErrorsOrExceptions())
                    {
                        lColumns = mDbConnectionManager.GetTableColumns(null, null,
                            aDbDataTableIODefinition.DataTable);
                        // The connection is closed only on this success path. An exception from
                        // GetTableColumns jumps to the catch below before this line runs.
                        mDbConnectionManager.CloseConnection();
                    }

                    // Holds the columns that pass the filter below, in the order GetTableColumns
                    // returned them.
                    List<string> lColumnsToExport = new List<string>();


                    // Only Export builds text. Import, and Export for any provider other than
                    // mysql, leave aQuery empty without logging an error.
                    switch (aDbIOMode)
                    {
                        case DbIOMode.Export:
                            switch (lDbProvider)
                            {
                                case DbProvider.mysql:
                                    // A column is kept only when it is neither a primary nor a
                                    // secondary key and is not __IS_MODIFIED or LAST_UPDATE in any
                                    // letter case. Example: columns ID, NAME, PRICE, last_update
                                    // with ID as primary key keep NAME and PRICE. The single '&'
                                    // evaluates all four tests.
                                    foreach (string lColumn in lColumns)
                                    {
                                        if (!aDbDataTableIODefinition.IsPrimaryTableFieldKey(lColumn) &
                                            !aDbDataTableIODefinition.IsSecondaryTableFieldKey(lColumn) &
                                            lColumn.ToUpper() != "__IS_MODIFIED" &
                                            lColumn.ToUpper() != "LAST_UPDATE")
                                        {
                                            // A field collection with a field list narrows the
                                            // export further. A null collection or null Fields
                                            // keeps every column that passed the first filter.
                                            // Example continued: Fields holding only NAME leaves
                                            // just NAME.
                                            if (aDbDataTableFieldCollection == null ||
                                                aDbDataTableFieldCollection.Fields == null ||
                                                aDbDataTableFieldCollection.Fields.Contains(lColumn))
                                            {
                                                lColumnsToExport.Add(lColumn);
                                            }
                                        }
                                    }

                                    // i counts the items already written to the SELECT list across
                                    // the column loop and both key loops, so a comma comes before
                                    // every item except the first.
                                    aQuery = "SELECT ";
                                    int i = 0;
                                    //Si Exportation
                                    foreach (string lColumn in lColumnsToExport)
                                    {
                                        if (i > 0)
                                            aQuery += ", ";
                                        // Regular columns are qualified by the table name in
                                        // backticks but not by the database. Example:
                                        // `PRODUCTS`.`NAME`.
                                        aQuery += "`" + aDbDataTableIODefinition.DataTable + "`.";
                                        aQuery += "`" + lColumn + "`";
                                        i++;
                                    }
                                    //Recherche données Global
                                    if (aDbDataTableIODefinition.PrimaryKeyFields != null)
                                        foreach (DbIODataKeyFieldDefinition lKeyFieldDefinition
                                            in aDbDataTableIODefinition.PrimaryKeyFields)
                                        {
                                            // A primary key adds a column only when its FileField
                                            // names a table other than the definition's own. Keys
                                            // with no FileField, no table, or the definition's
                                            // table add nothing here.
                                            if (lKeyFieldDefinition.FileField != null &&
                                                lKeyFieldDefinition.FileField.DataTable != null &&
                                                lKeyFieldDefinition.FileField.DataTable != aDbDataTableIODefinition.DataTable)
                                            {
                                                // Validation guarantees a non-null DataModule at
                                                // this point, so the separator is always written
                                                // before these extra columns.
                                                if (aDbDataTableIODefinition.DataModule != null)
                                                {
                                                    if (i > 0)
                                                        aQuery += ", ";
                                                    // Uses the module of the key's file field, not the
                                                    // definition's module. An empty database name omits
                                                    // the prefix. Example: a module resolving to 'ref',
                                                    // table LABELS and field TEXT give
                                                    // `REF`.`LABELS`.`TEXT` followed by the alias.
                                                    lDatabaseName = mApplicationManager.GetDatabaseName(
                                                        lKeyFieldDefinition.FileField.DataModule);
                                                    if (lDatabaseName != "")
                                                        aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                                                }
                                                if (lKeyFieldDefinition.FileField.DataTable != null)
                                                    aQuery += "`" + lKeyFieldDefinition.FileField.DataTable + "`.";
                                                aQuery += "`" + lKeyFieldDefinition.FileField.Name + "` ";
                                                // Primary-key columns are aliased as the field name
                                                // plus _LANGUAGE, for example `TEXT_LANGUAGE`.
                                                // Secondary keys below also include the table name
                                                // in the alias.
                                                aQuery += " AS `" + lKeyFieldDefinition.FileField.Name + "_LANGUAGE`";
                                                i++;
                                            }
                                        }
                                    //Recherche données Global
                                    if (aDbDataTableIODefinition.SecondaryKeyFields != null)
                                        foreach (DbIODataKeyFieldDefinition lKeyFieldDefinition
                                            in aDbDataTableIODefinition.SecondaryKeyFields)
                                        {
                                            // Secondary keys use the same rule as primary keys for
                                            // deciding which fields are added: a FileField on
                                            // another, named table.
                                            if (lKeyFieldDefinition.FileField != null &&
                                                lKeyFieldDefinition.FileField.DataTable != null &&
                                                lKeyFieldDefinition.FileField.DataTable != aDbDataTableIODefinition.DataTable)
                                            {
                                                if (aDbDataTableIODefinition.DataModule != null)
                                                {
                                                    if (i > 0)
                                                        aQuery += ", ";
                                                    lDatabaseName = mApplicationManager.GetDatabaseName(
                                                        lKeyFieldDefinition.FileField.DataModule);
                                                    if (lDatabaseName != "")
                                                        aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                                                }
                                                if (lKeyFieldDefinition.FileField.DataTable != null)
                                                    aQuery += "`" + lKeyFieldDefinition.FileField.DataTable + "`.";
                                                aQuery += "`" + lKeyFieldDefinition.FileField.Name + "` ";
                                                // The alias joins table and field names. Example:
                                                // LABELS and TEXT give `LABELS_TEXT_LANGUAGE`.
                                                aQuery += " AS `" + lKeyFieldDefinition.FileField.DataTable + "_"
                                                    + lKeyFieldDefinition.FileField.Name + "_LANGUAGE`";
                                                i++;
                                            }
                                        }

                                    // FROM names the definition's table, prefixed with its
                                    // module's upper-cased database name when that name is not
                                    // empty.
                                    aQuery += " FROM ";

                                    lDatabaseName = mApplicationManager.GetDatabaseName(aDbDataTableIODefinition.DataModule);
                                    if (lDatabaseName != "")
                                        aQuery += "`" + lDatabaseName.ToUpper() + "`.";

                                    aQuery += "`" + aDbDataTableIODefinition.DataTable + "`";

                                    if (aDbDataTableIODefinition.SecondaryKeyFields != null)
                                        foreach (DbIODataKeyFieldDefinition lKeyFieldDefinition
                                            in aDbDataTableIODefinition.SecondaryKeyFields)
                                        {
                                            // Joins are added only for secondary keys whose
                                            // TableField is on another table. The select list
                                            // above reads FileField, while this join reads
                                            // TableField, so both have to name the same other
                                            // table for the selected column to be found in the
                                            // joined rows.
                                            if (lKeyFieldDefinition.TableField != null &&
                                                lKeyFieldDefinition.TableField.DataTable != null &&
                                                lKeyFieldDefinition.TableField.DataTable != aDbDataTableIODefinition.DataTable)
                                            {
                                                // Example: key TableField LABELS.ID_LABEL on table
                                                // PRODUCTS in module 'ref' yields LEFT OUTER JOIN
                                                // `REF`.`LABELS` ON `LABELS`.`ID_LABEL` =
                                                // `PRODUCTS`.`ID_LABEL`.
                                                aQuery += " LEFT OUTER JOIN ";
                                                if (aDbDataTableIODefinition.DataModule != null)
                                                {
                                                    lDatabaseName = mApplicationManager.GetDatabaseName(
                                                        lKeyFieldDefinition.TableField.DataModule);
                                                    if (lDatabaseName != "")
                                                        aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                                                }
                                                // The key's table is joined on the key column of the same name in both tables.
                                                aQuery += "`" + lKeyFieldDefinition.TableField.DataTable + "` ON `"
                                                    + lKeyFieldDefinition.TableField.DataTable + "`.`" + lKeyFieldDefinition.TableField.Name + "` = `"
                                                    + aDbDataTableIODefinition.DataTable + "`.`" + lKeyFieldDefinition.TableField.Name + "` ";
                                                i++;
                                            }
                                        }
                                    // The export filter is an expression evaluated to a string
                                    // with the interpreter and the sl_provider variable, then
                                    // appended after WHERE unchanged. Evaluation errors go into
                                    // this same log through the ref argument.
                                    if (aDbDataTableIODefinition.ExportWhereClause != null)
                                    {
                                        aQuery += " WHERE ";
                                        string lWherePartOfQuery = aDbDataTableIODefinition.ExportWhereClause.GetValue(
                                            DataExpressionKind.String, lScriptInterpreter, ref lTaskLog, lVariables);
                                        aQuery += lWherePartOfQuery;
                                    }
                                    break;
                            }

                            break;
                        case DbIOMode.Import:
                            // Import has no query here, so the caller receives an empty string and
                            // no error.
                            break;
                    }


                }
                catch (Exception e)
                {
                    // The error includes the definition id and whatever query text had been
                    // assembled before the exception.
                    lTaskLog.AddTaskError("290913-1228" +
                        (aDbDataTableIODefinition.Id == null ? "[null]" : aDbDataTableIODefinition.Id)
                        + ").",
                        TaskResult.TaskResultCriticality.error, "",
                        e.ToString() + System.Environment.NewLine + aQuery + ").");
                }
            }
            if (lTaskLog.HasTaskErrorsOrExceptions())
            {
                lTaskLog.MergeParentTaskResults();
            }
            // Non-null whenever the definition was non-null, because the log is always assigned
            // before any check or building.
            return lTaskLog;
        }

        /// <summary>
        /// Generates a Valid list of queries used to generate DataTable IO files for importation/exportation
        /// </summary>
        /// <param name="aDbDataTableIOSequence"></param>
        /// <param name="aDbIOMode"></param>
        /// <param name="someDbDataTableFieldCollections"></param>
        /// <param name="someQueries"></param>
        /// <returns></returns>
        public TaskLog BuildQuery(DbDataTableIOSequence aDbDataTableIOSequence,
            DbIOMode aDbIOMode, List<DbDataTableFieldCollection> someDbDataTableFieldCollections,
            out List<string> someQueries)
        {
            // The list is created before the null check, so callers always get a list. For a null
            // sequence it is empty and the returned log is null.
            someQueries = new List<string>();
            if (aDbDataTableIOSequence == null)
                return null;
            
            // No interpreter is taken here, because each nested BuildQuery call picks its own.
            TaskLog lTaskLog = null;
            
            if (mDbConnectionManager.GetSessionManager() != null)
            {
                lTaskLog = new TaskLog(mDbConnectionManager.GetSessionManager().TaskLog,
                    TaskLog.LogMode.keepErrors);
            }
            else if (mDbConnectionManager.GetApplicationManager() != null)
            {
                lTaskLog = new TaskLog(mApplicationManager.TaskLog,
                    TaskLog.LogMode.keepErrors);
            }
            else
            {
                lTaskLog = new TaskLog();
            }

            if (!lTaskLog.HasTaskErrorsOrExceptions())
            {
                // Ids are processed in sequence order. A known id adds exactly one query, even an
                // empty one, and an unknown id logs an error and adds none. Example: ids A, X, B
                // with X undefined give two queries, for A and B.
                foreach (String lId in aDbDataTableIOSequence.DataTableIOIds)
                {
                    // The lookup ignores case and returns the first matching definition in
                    // DbDataTableIOs.
                    DbDataTableIO lDbDataTableIO = this.GetDbDataTableIODefinition(lId);
                    if (lDbDataTableIO != null)
                    {
                        DbDataTableFieldCollection lDbDataTableFieldCollection = null;

                        // someDbDataTableFieldCollections must not be null. The loop does not stop
                        // at a match, so when several collections name the same table and module,
                        // the last one wins.
                        foreach (DbDataTableFieldCollection lFieldCollection in someDbDataTableFieldCollections)
                        {
                            // Table and module are compared ignoring case, and a null on either
                            // side means no match. With no match the collection stays null, and
                            // the nested build exports every eligible column.
                            if (lFieldCollection.DataTable != null
                                && lDbDataTableIO.DataTable != null
                                && lFieldCollection.DataModule != null
                                && lDbDataTableIO.DataModule != null
                                && lFieldCollection.DataTable.ToUpper().Equals(lDbDataTableIO.DataTable.ToUpper())
                                && lFieldCollection.DataModule.ToUpper().Equals(lDbDataTableIO.DataModule.ToUpper()))
                            {
                                lDbDataTableFieldCollection = lFieldCollection;
                            }
                        }

                        string lQuery = "";
                        // The nested call returns a non-null log because its definition is
                        // non-null. Its results are added to this log through AddTaskResults.
                        lTaskLog.AddTaskResults(this.BuildQuery(lDbDataTableIO,
                            aDbIOMode, lDbDataTableFieldCollection,
                            out lQuery));
                        // The query is added even when the nested build logged errors, so the
                        // entries stay aligned with the definitions that were resolved.
                        someQueries.Add(lQuery);
                    }
                    else
                        lTaskLog.AddTaskError("030314-2238" + lId + ").",
                            TaskResult.TaskResultCriticality.error,
                            "", "The new data table IO def. (id=" +
                            (lId == null ? "[null]" : lId)
                            + ") is not present in the database server. (id=" + lId + ").");
                }
            }

            // MergeParentTaskResults runs only when a lookup or any nested build failed.
            if (lTaskLog.HasTaskErrorsOrExceptions())
            {
                lTaskLog.MergeParentTaskResults();
            }

            return lTaskLog;
        }
        #endregion

        #region Methods GENERATE SOME SPECIFIC DbDataQuery


        /// <summary>
        /// Gets a query used to get all the (sub)ancestors (nodes) of the items of a given type
        /// </summary>
        /// <param name="aLevelId">Identifier of the level of ancestors that are respected to be found
        /// as ancestors in the tree</param>
        /// <param name="aDataTable">Data Table where the ancestors information are found</param>
        /// <param name="aDataIdField">Unique Id Field in the Data Table</param>
        /// <param name="aParentLevelId">Identifier of One of the Parent Level of the ancestors.
        /// It would be possible to filter items on this level on a given id, in order to get
        /// only the ancestors of a branche in  a tree. If null, then all values of the aDataIdField
        /// of the aDataTable will be taken in consideration.</param>
        /// <param name="aDataParentIdField">Name of the field in the corresponding Data Table, that
        /// gives the unique Id of the parent ancestors upon which the ancestors are bound:
        /// substract filter is applied. If null, then all values of the aDataIdField of the aDataTable will
        /// be taken in consideration</param>
        /// <param name="aName">The textual value that will be returned by default</param>
        /// <param name="aDataNameField">Value that corresponds to the default value: if
        /// more than one value is found, then an error should be issued.</param>
        /// <param name="aDescription">Used only for more than one value found in Data Name Field.
        /// In such a case, the parameter indicates the alternative value that
        /// will be added to the Data Name Field, corresponding to the alternative name
        /// of the Node. This parameter indicates the field that is in the Data Table
        /// where all the info regarding the nodes of the tree are kept.
        /// If null, then the first value will be taken as the node name. If more than
        /// one value is found, then the first of them will be taken by default.</param>
        /// <param name="aDataDescriptionField"></param>
        /// <param name="aTitle"></param>
        /// <param name="aDataParentIdField"></param>
        /// <returns></returns>
        public DbDataQueryAdvanced GetDbDataQuery_SelectTreeviewNodes(
            string aLevelId, string aDataTable, string aDataIdField,
            string aParentLevelId, string aDataParentIdField, string aName,
                string aTitle, string aDataNameField, string aDescription,
                    string aDataDescriptionField)
        {
            // Pure construction: no connection or provider is touched. The result is a
            // single-table SELECT with five aliased expression fields, ready to be passed to
            // BuildQuery.
            DbDataQueryAdvanced lDbDataQueryAdvanced = new DbDataQueryAdvanced();
            
            lDbDataQueryAdvanced.Type = DbDataQueryType.SelectSimple;
            // KEY_FIELD is script text that joins the level id, table and id field with '|'.
            // Example: L1, NODES and ID give IOS&L1|NODES|ID&.
            lDbDataQueryAdvanced.Fields.Add(
                        new DbDataField() { Alias = "KEY_FIELD", 
                            Value = new DataExpression() { Script = "IOS&" + aLevelId + "|"
                                + aDataTable + "|" + aDataIdField + "&" } });
            // With no parent level the field is the constant 'IOParent'. Otherwise it is
            // text-typed script built from the parent level, the same table and the parent id
            // field. The select builders write a text-typed value as evaluated, without adding
            // quotes.
            lDbDataQueryAdvanced.Fields.Add(
                       new DbDataField() { Alias = "PARENT_FIELD",
                           ValueType = aParentLevelId == null ? ObjectAttributeValueType.Constant : ObjectAttributeValueType.text,
                           Value = new DataExpression() { Script = aParentLevelId == null ? "'IOParent'" : "IOS&" + aParentLevelId
                               + "|" + aDataTable + "|" + aDataParentIdField + "&" } });
            // The conditional operator binds after the string concatenations. With aTitle null the
            // whole script is the table and name field joined by '|' and ended by '&'; with aTitle
            // set, the title is wrapped instead and aDataNameField is ignored. Example: null
            // title, NODES and LABEL give NODES|LABEL&.
            lDbDataQueryAdvanced.Fields.Add(
                       new DbDataField() { Alias = Level.LEVEL_FIELD_NAME_NESTED_LEVEL,
                           Value = new DataExpression() { Script = aTitle == null ? ""
                               + aDataTable + "|" + aDataNameField + "&" : "IND&IOS&" + aTitle + "&" } });
            // Same choice for the description: a non-null aDescription replaces the table and
            // aDataDescriptionField in the script.
            lDbDataQueryAdvanced.Fields.Add(
                       new DbDataField() { Alias = Level.LEVEL_FIELD_NAME_NODE_DESCRIPTION,
                           Value = new DataExpression() { Script = aDescription == null ? ""
                               + aDataTable + "|" + aDataDescriptionField + "&" : "IND&IOS&" + aDescription + "&" } });
            // aName is always used, wrapped in the same way as a supplied title.
            lDbDataQueryAdvanced.Fields.Add(
                       new DbDataField() { Alias = Level.LEVEL_FIELD_NAME_NODE_NAME, 
                           Value = new DataExpression() { Script = "IND&IOS&" + aName + "&" } });
           
            // One FROM entry holds a single NoJointure statement, which writes the table once with
            // no join keyword and no ON clause. No DataModule is set on it, so the bracket and
            // mysql builders write no database prefix.
            lDbDataQueryAdvanced.FromClause.Add(
                    new DbDataQueryFromStatement()
                    {
                        JointureStatements = 
                        {
                            new DbDataQueryJointureStatement()
                            { Type = DbDataQueryJointureType.NoJointure, DataTable = aDataTable}
                        }
                    }
                );

            return lDbDataQueryAdvanced;
        }

        /// <summary>
        /// Gets a query used to get all the Object Groups ordered by the tree of the
        /// corresponding table/file (aDataTable/aDataModule)
        /// </summary>
        /// <param name="aDataModule"></param>
        /// <param name="aDataTable"></param>
        /// <param name="aGlobalLanguageCode"></param>
        /// <returns></returns>
        public DbDataQueryAdvanced GetDbDataQuery_SelectObjectGroupsOrderByTree(
            string aDataModule, string aDataTable, string aGlobalLanguageCode)
        {
            // Assembles a select over aDataTable joined to the level tables. It returns every
            // group column plus the level runtime type id under two aliases, sorted by group
            // level, parent, name and runtime type.
            DbDataQueryAdvanced lDbDataQueryAdvanced = new DbDataQueryAdvanced();
            
            lDbDataQueryAdvanced.Type = DbDataQueryType.SelectSimple;
            lDbDataQueryAdvanced.DataModule = aDataModule;
            lDbDataQueryAdvanced.DataTable = aDataTable;
            // IsAll on the query's own module: the bracket and mysql builders write no database
            // prefix and emit table.*, for example [GROUPS].* or `GROUPS`.*.
            lDbDataQueryAdvanced.Fields.Add(
                new DbDataField() { 
                    DataModule = aDataModule, 
                    DataTable = aDataTable, 
                    IsAll = true });
            // The same level column is selected twice, under the parent and child type aliases,
            // qualified by the level type table alias.
            lDbDataQueryAdvanced.Fields.Add(
                new DbDataField() { DataTable = Level.DEV_LEVEL_TYPE_TABLE_ALIAS, 
                    Name = Level.DEV_LEVEL_TABLE_LEVEL_RUNTIME_TYPE_ID,
                    Alias = Level.OBJECT_GROUP_PARENT_TYPE_ID});
            lDbDataQueryAdvanced.Fields.Add(
               new DbDataField()
               {
                   DataTable = Level.DEV_LEVEL_TYPE_TABLE_ALIAS,
                   Name = Level.DEV_LEVEL_TABLE_LEVEL_RUNTIME_TYPE_ID,
                   Alias = Level.OBJECT_GROUP_CHILD_TYPE_ID
               });
            // The first statement names the base table with no join keyword. The next two follow
            // it as RIGHT OUTER JOINs, each with its own alias and ON condition. All three sit in
            // one FROM entry, so no commas separate them.
            lDbDataQueryAdvanced.FromClause.Add(
                    new DbDataQueryFromStatement()
                    {
                        JointureStatements = 
                        {
                            new DbDataQueryJointureStatement()
                            { 
                                // NoJointure on the base table suppresses both the join keyword
                                // and the ON clause.
                                Type = DbDataQueryJointureType.NoJointure, 
                                DataModule = aDataModule, 
                                DataTable = aDataTable
                            },
                            new DbDataQueryJointureStatement()
                            {
                                Type = DbDataQueryJointureType.RightOuterJointure,
                                DataModule = Level.GetDevLevelDataModuleAlias(),
                                DataTable = Level.GetDevLevelTableFullAlias(),
                                DataTableAlias = Level.GetDevLevelTableAlias(),
                                Condition = new DataExpression(null,"IAS&IOS&"
                                    + aDataModule + "|" 
                                    + Level.GetDevLevelTableFullAlias()
                                    + "|" + Level.DEV_LEVEL_TABLE_LEVEL_ID
                                    +  "&=IND&IOS&" + Level.GetDevLevelDataModuleAlias() + "|" + aDataTable + "|"
                                    + Level.DEV_LEVEL_TABLE_LEVEL_ID + "&")
                            },
                            new DbDataQueryJointureStatement()
                            {
                                Type = DbDataQueryJointureType.RightOuterJointure,
                                DataModule = Level.GetDevLevelDataModuleAlias(),
                                DataTable = Level.DEV_LEVEL_TABLE_NAME,
                                DataTableAlias = Level.DEV_LEVEL_TYPE_TABLE_ALIAS,
                                Condition = new DataExpression(null, "" + aGlobalLanguageCode + ")")
                            }
                        }
                    }
                );
            // The order-by fields carry no DataModule or alias, so each is written table-qualified
            // and upper-cased, for example [GROUPS].[X] ASC for a column X in the bracket dialect.
            lDbDataQueryAdvanced.OrderByStatements = new List<DbDataQueryOrderByStatement>()
                {
                    new DbDataQueryOrderByStatement()
                    { 
                        Field = new DbDataField {  
                            DataTable = aDataTable, 
                            Name = draretra.data.database.io.Object.DO_COLS_GROUP_LEVEL},
                        Sorting = DbDataQuerySortingOrder.Ascending
                    },
                    new DbDataQueryOrderByStatement()
                    { 
                        Field = new DbDataField {  
                            DataTable = aDataTable, 
                            Name = "PARENT_FIELD"},
                        Sorting = DbDataQuerySortingOrder.Ascending
                    },
                    new DbDataQueryOrderByStatement()
                    { 
                        Field = new DbDataField {  
                            DataTable = aDataTable, 
                            Name = draretra.data.database.io.Object.DO_COLS_NAME},
                        Sorting = DbDataQuerySortingOrder.Ascending
                    },
                    new DbDataQueryOrderByStatement()
                    { 
                        Field = new DbDataField {  
                            DataTable = Level.DEV_LEVEL_TYPE_TABLE_ALIAS, 
                            Name = Level.DEV_LEVEL_TABLE_LEVEL_RUNTIME_TYPE_ID},
                        Sorting = DbDataQuerySortingOrder.Ascending
                    }
                };

            return lDbDataQueryAdvanced;
        }

        /// <summary>
        /// Gets a query to check that a value/profil/... is already used or not by any other Object Type
        /// </summary>
        /// <returns></returns>
        public DbDataQueryAdvanced GetDbDataQuery_SelectWithSameAttribute(DbDataQuerySimple aDbDataQuery_CheckUnicity)
        {
            // The provider of the checked table's module goes into the variables used when field
            // values are evaluated. aDbDataQuery_CheckUnicity and its Fields and IdFields lists
            // must be non-null.
            DbProvider lDatabaseProvider = mDbConnectionManager.GetDatabaseProviderOfDataModule(aDbDataQuery_CheckUnicity.DataModule);
            mApplicationManager.GetDatabaseName(aDbDataQuery_CheckUnicity.DataModule);

            Hashtable lVariables = new Hashtable();
            lVariables.Add("sl_provider", lDatabaseProvider);
            
            // The condition is plain text, because the builders write the WHERE keyword themselves
            // when they append WhereClause. The whole condition is wrapped in parentheses only
            // when there are two or more terms, and with no fields at all it stays empty.
            string lWhereCondition = "";
            if (aDbDataQuery_CheckUnicity.Fields.Count + aDbDataQuery_CheckUnicity.IdFields.Count > 0)
            {
                //WHERE (the query's builder writes the keyword itself)
                if (aDbDataQuery_CheckUnicity.Fields.Count + aDbDataQuery_CheckUnicity.IdFields.Count > 1)
                    lWhereCondition = "(";
                else
                    lWhereCondition = "";

                // One counter serves both loops, so AND is written between every pair of terms
                // whether they come from Fields or IdFields. Example: non-text field CODE with
                // value A1 and id field ID with value 5 give ((CODE='A1') AND (ID<>5)).
                int i = 0;
                //FIELDS
                foreach (DbDataField lDbDataField in aDbDataQuery_CheckUnicity.Fields)
                {
                    if (i > 0)
                        lWhereCondition += " AND ";
                    // dateTime and image values are always quoted, with inner quotes doubled.
                    // GetValue is called without an interpreter or log, so the expression can only
                    // use the variable table. Column names are written bare, without brackets or
                    // backticks.
                    if (lDbDataField.ValueType == ObjectAttributeValueType.dateTime | lDbDataField.ValueType == ObjectAttributeValueType.image)
                        lWhereCondition += "(" + lDbDataField.Name + "='" + EscapeQuotes(lDbDataField.Value.GetValue(DataExpressionKind.String, lVariables)) + "'" + ")";
                    else
                        lWhereCondition += "(" + lDbDataField.Name + "=" + ToComparisonLiteral(lDbDataField, lDbDataField.Value.GetValue(DataExpressionKind.String, lVariables)) + ")";
                    i++;
                }
                //IDFIELDS
                foreach (DbDataField lDbDataField in aDbDataQuery_CheckUnicity.IdFields)
                {
                    if (i > 0)
                        lWhereCondition += " AND ";
                    // Id fields become <> terms. They exclude the rows whose ids equal the given
                    // values, so only other rows that share the attribute values match.
                    if (lDbDataField.ValueType == ObjectAttributeValueType.dateTime | lDbDataField.ValueType == ObjectAttributeValueType.image)
                        lWhereCondition += "(" + lDbDataField.Name + "<> '" + EscapeQuotes(lDbDataField.Value.GetValue(DataExpressionKind.String, lVariables)) + "'" + ")";
                    else
                        lWhereCondition += "(" + lDbDataField.Name + "<>" + ToComparisonLiteral(lDbDataField, lDbDataField.Value.GetValue(DataExpressionKind.String, lVariables)) + ")";
                    i++;
                }

                // Closes the parenthesis opened above, under the same count test.
                if (aDbDataQuery_CheckUnicity.Fields.Count + aDbDataQuery_CheckUnicity.IdFields.Count > 1)
                    lWhereCondition += ")";
            }

            // The advanced query targets the same module and table, with one FROM entry that has
            // no join. WhereClause is built from the text above with a null first argument.
            DbDataQueryAdvanced lDbDataQueryAdvanced = 
                new DbDataQueryAdvanced() {
                    DataModule = aDbDataQuery_CheckUnicity.DataModule,
                    DataTable = aDbDataQuery_CheckUnicity.DataTable,
                    Type = DbDataQueryType.SelectSimple,                    
                    FromClause = 
                    {
                        new DbDataQueryFromStatement() 
                        {
                            JointureStatements = 
                            {
                                new DbDataQueryJointureStatement() 
                                { Type = DbDataQueryJointureType.NoJointure,
                                    DataTable = aDbDataQuery_CheckUnicity.DataTable }
                            }
                        }
                    },
                    WhereClause = new DataExpression(null, lWhereCondition),
                };
            // The selected columns are the checked fields themselves. Each is added as the result
            // of its Clone call rather than as the original instance.
            foreach (DbDataField lQueryField in aDbDataQuery_CheckUnicity.Fields)
            {
                DbDataField lDbDataField = lQueryField.Clone();
                lDbDataQueryAdvanced.Fields.Add(lDbDataField);
            }
            return lDbDataQueryAdvanced;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a SQL string literal: it's
        /// becomes it''s. Null is returned unchanged.
        /// </summary>
        private static string EscapeQuotes(string aValue)
        {
            return aValue == null ? aValue : aValue.Replace("'", "''");
        }

        /// <summary>
        /// Returns the value unquoted when it is null, belongs to a text-typed field, or parses as
        /// a number under the invariant culture, which allows a sign, a decimal point, an exponent
        /// and surrounding spaces. Anything else is quoted with inner quotes doubled. Examples:
        /// 12.5 and -3e2 stay bare; 12,5 fails to parse and becomes '12,5'.
        /// </summary>
        private static string ToComparisonLiteral(DbDataField aDbDataField, string aValue)
        {
            double lNumber;
            if (aValue == null || aDbDataField.ValueType == ObjectAttributeValueType.text
                || double.TryParse(aValue, NumberStyles.Float, CultureInfo.InvariantCulture, out lNumber))
                return aValue;
            return "'" + EscapeQuotes(aValue) + "'";
        }

        #endregion

        #region Methods private build queries
        /// <summary>
        /// Build a query (private)
        /// </summary>
        /// <param name="aTaskLog"></param>
        /// <param name="aScriptInterpreter"></param>
        /// <param name="aDbDataQuery"></param>
        /// <param name="someVariables"></param>
        /// <param name="aQuery"></param>
        private void BuildQuery_Default(TaskLog aTaskLog, ScriptInterpreter aScriptInterpreter, DbDataQuerySimple aDbDataQuery, Hashtable someVariables, out string aQuery)
        {
            // Writes identifiers in square brackets and limits rows with TOP. A query type not
            // handled in the switch leaves the text empty.
            aQuery = "";

            switch (aDbDataQuery.Type)
            {
                case DbDataQueryType.SelectSimple:
                    aQuery = "SELECT ";
                    if (aDbDataQuery.IsDistinct == true)
                    {
                        aQuery += "DISTINCT ";
                    }
                    // A Top of -1 means no limit. Zero or more writes TOP n right after SELECT or
                    // DISTINCT, for example SELECT DISTINCT TOP 5.
                    if (aDbDataQuery.Top > -1)
                        aQuery += "TOP " + aDbDataQuery.Top.ToString() + " ";
                    // i counts the items written so far in the current list. It is reset before
                    // each list below so separators are placed correctly.
                    int i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        // IsAll fields become a star selection, optionally prefixed by another
                        // module's database and by the table alias or, failing that, the table.
                        // Example: field module REF differing from the query's, with table units,
                        // gives [REFDB].[UNITS].*, where REFDB is the upper-cased name returned
                        // for REF.
                        if (lDbField.IsAll)
                        {
                            // A database prefix is written only for a module different from the
                            // query's own. Fields on the query's module stay unqualified.
                            if (lDbField.DataModule != null && lDbField.DataModule != "" && lDbField.DataModule != aDbDataQuery.DataModule)
                            {
                                string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                                aQuery += "[" + lDatabaseName.ToUpper() + "].";
                            }
                            // The non-short-circuit '&' does not dereference null here. With a
                            // null alias, null != "" is true but null != null is false, so the
                            // test fails safely and the table branch is tried.
                            if (lDbField.DataTableAlias != null & lDbField.DataTableAlias != "")
                            {
                                aQuery += "[" + lDbField.DataTableAlias.ToUpper() + "].";
                            }
                            else if (lDbField.DataTable != null & lDbField.DataTable != "")
                            {
                                aQuery += "[" + lDbField.DataTable.ToUpper() + "].";
                            }
                            aQuery += "*";
                        }
                        else if (lDbField.Value == null)
                        {
                            if (lDbField.DataModule != null && lDbField.DataModule != "" && lDbField.DataModule != aDbDataQuery.DataModule)
                            {
                                string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                                aQuery += "[" + lDatabaseName.ToUpper() + "].";
                            }
                            if (lDbField.DataTable != null && lDbField.DataTable != "")
                            {
                                // The table is written as given, not upper-cased as it is in the
                                // star branch above.
                                aQuery += "[" + lDbField.DataTable + "].";
                            }
                            // For a global field the Name on the caller's field object is
                            // overwritten with G before interpretation. The definition itself
                            // therefore changes, and a later build sees G as its name.
                            if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                            {
                                string lFieldName = "";
                                if (lDbField.IsGlobal)
                                    lDbField.Name = "G";
                                // Interpret returns the field name text through the ref argument.
                                // That text is then upper-cased and bracketed like a plain name.
                                aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                aQuery += "[" + lFieldName.ToUpper() + "]";
                            }
                            else
                                aQuery += "[" + lDbField.Name.ToUpper() + "]";

                            // An alias adds AS [ALIAS] in upper case. The same null-safe '&' test
                            // applies as for the table alias.
                            if (lDbField.Alias != null & lDbField.Alias != "")
                            {
                                aQuery += " AS [" + lDbField.Alias.ToUpper() + "]";
                            }
                        }
                        else
                        {
                            // Computed fields are evaluated to text with the interpreter, log and
                            // variables. dateTime, image and text values are inserted as returned,
                            // so their expressions must already yield SQL, and blank text is
                            // written as ''. Other types are quoted with inner quotes doubled, so
                            // 7 becomes '7'.
                            string lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            if (lDbField.Alias != null & lDbField.Alias != "")
                            {
                                aQuery += " AS [" + lDbField.Alias.ToUpper() + "]";
                            }
                        }
                        i++;
                    }
                    aQuery += " FROM ";

                    //WITHOUT JOINTURES
                    if (aDbDataQuery.FromClause == null || aDbDataQuery.FromClause.Count == 0)
                    {
                        aQuery += "[" + aDbDataQuery.DataTable + "]";
                    }
                    else
                    {
                        // FROM entries are separated by commas. Statements inside one entry are
                        // concatenated, so a join statement has to follow a table statement in the
                        // same entry.
                        i = 0;
                        foreach (DbDataQueryFromStatement lDbDataQueryFromStatement in aDbDataQuery.FromClause)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            foreach (DbDataQueryJointureStatement lDbDataQueryJointureStatement in lDbDataQueryFromStatement.JointureStatements)
                            {
                                // NoJointure, and any type not listed, writes no keyword. This is
                                // how the first table of an entry is written.
                                switch (lDbDataQueryJointureStatement.Type)
                                {
                                    case DbDataQueryJointureType.LeftOuterJointure:
                                        aQuery += " LEFT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.RightOuterJointure:
                                        aQuery += " RIGHT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.FullOuterJointure:
                                        aQuery += " FULL OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.InnerJointure:
                                        aQuery += " INNER JOIN ";
                                        break;
                                }
                                // A joined table from another module is prefixed with that
                                // module's upper-cased database name.
                                if (lDbDataQueryJointureStatement.DataModule != null && lDbDataQueryJointureStatement.DataModule != "" 
                                    && lDbDataQueryJointureStatement.DataModule != aDbDataQuery.DataModule)
                                {
                                    string lDatabaseName = mApplicationManager.GetDatabaseName(lDbDataQueryJointureStatement.DataModule);
                                    aQuery += "[" + lDatabaseName.ToUpper() + "].";
                                }
                                // The table is written as given and followed by a space; an alias
                                // then adds AS [ALIAS].
                                aQuery += "[" + lDbDataQueryJointureStatement.DataTable + "] ";
                                if (lDbDataQueryJointureStatement.DataTableAlias != null & lDbDataQueryJointureStatement.DataTableAlias != "")
                                {
                                    aQuery += " AS [" + lDbDataQueryJointureStatement.DataTableAlias.ToUpper() + "]";
                                }
                                // Every statement other than NoJointure needs a Condition. Its
                                // evaluated text is appended after ON unchanged.
                                if (lDbDataQueryJointureStatement.Type != DbDataQueryJointureType.NoJointure)
                                {
                                    aQuery += " ON ";
                                    string lJointureCondition = lDbDataQueryJointureStatement.Condition.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                        ref aTaskLog, someVariables);
                                    aQuery += lJointureCondition;
                                }
                            }
                            //UNION SELECT
                            if (lDbDataQueryFromStatement.UnionStatement != null && lDbDataQueryFromStatement.UnionStatement.DataQuery != null)
                            {
                                // Only the All union type writes a keyword. For any other type the
                                // sub-query text follows with no UNION keyword in front.
                                switch (lDbDataQueryFromStatement.UnionStatement.Type)
                                {
                                    case DbDataQueryUnionType.All:
                                        aQuery += " UNION ALL ";
                                        break;
                                }
                                string lUnionQuery = "";
                                // The sub-query is built by the public BuildQuery, which creates
                                // its own log, uses the provider of the sub-query's module and
                                // makes a fresh variable table. Its results are added to this log,
                                // and its text is wrapped in parentheses.
                                aTaskLog.AddTaskResults(BuildQuery(lDbDataQueryFromStatement.UnionStatement.DataQuery, out lUnionQuery));
                                aQuery += "(" + lUnionQuery + ")";
                            }
                            i++;
                        }
                    }
                    // IdFields become equality tests joined by AND. Unlike the select list, a
                    // database prefix is written whenever the field has any module, including the
                    // query's own.
                    if (aDbDataQuery.IdFields.Count > 0)
                    {
                        aQuery += " WHERE ";
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.IdFields)
                        {
                            if (i > 0)
                                aQuery += " AND ";
                            if (lDbField.DataModule != null & lDbField.DataModule != "")
                            {
                                string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                                aQuery += "[" + lDatabaseName.ToUpper() + "].";
                            }
                            if (lDbField.DataTable != null & lDbField.DataTable != "")
                            {
                                aQuery += "[" + lDbField.DataTable + "].";
                            }
                            if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                            {
                                string lFieldName = "";
                                if (lDbField.IsGlobal)
                                    lDbField.Name = "G";
                                aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                aQuery += "[" + lFieldName.ToUpper() + "]=";
                            }
                            else
                                aQuery += "[" + lDbField.Name.ToUpper() + "]=";
                            string lValue = null;
                            if (lDbField.Value != null)
                            {
                                lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            }
                            // A missing value, or one equal to NULL in any letter case, is written
                            // as the empty literal '' rather than the SQL NULL keyword. Example:
                            // no value gives [ID]=''.
                            if (lValue == null || lValue.ToUpper() == "NULL")
                            {
                                aQuery += "''";
                            }
                            else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                // Typed values are taken as evaluated, and blank ones become ''.
                                // Other values are quoted with inner quotes doubled, so a'b
                                // becomes 'a''b'.
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    // Order entries are separated by commas. RandomOrder writes RAND() and ignores
                    // the entry's field entirely.
                    if (aDbDataQuery.OrderByStatements.Count > 0)
                    {
                        aQuery += " ORDER BY ";
                        i = 0;
                        foreach (DbDataQueryOrderByStatement lDbDataQueryOrderByClause in aDbDataQuery.OrderByStatements)
                        {
                            if (i > 0)
                                aQuery += ", ";

                            if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.RandomOrder)
                            {
                                aQuery += " RAND() ";
                            }
                            else
                            {
                                if (lDbDataQueryOrderByClause.Field.DataModule != null && lDbDataQueryOrderByClause.Field.DataModule != "" && lDbDataQueryOrderByClause.Field.DataModule != aDbDataQuery.DataModule)
                                {
                                    string lDatabaseName = mApplicationManager.GetDatabaseName(lDbDataQueryOrderByClause.Field.DataModule);
                                    aQuery += "[" + lDatabaseName.ToUpper() + "].";
                                }
                                if (lDbDataQueryOrderByClause.Field.DataTableAlias != null & lDbDataQueryOrderByClause.Field.DataTableAlias != "")
                                {
                                    aQuery += "[" + lDbDataQueryOrderByClause.Field.DataTableAlias.ToUpper() + "].";
                                }
                                else if (lDbDataQueryOrderByClause.Field.DataTable != null & lDbDataQueryOrderByClause.Field.DataTable != "")
                                {
                                    aQuery += "[" + lDbDataQueryOrderByClause.Field.DataTable.ToUpper() + "].";
                                }
                                // An alias takes precedence over the name, so an ordering on a
                                // computed column refers to its alias. The alias is followed by a
                                // space before ASC or DESC.
                                if (lDbDataQueryOrderByClause.Field.Alias != null & lDbDataQueryOrderByClause.Field.Alias != "")
                                {
                                    aQuery += "[" + lDbDataQueryOrderByClause.Field.Alias.ToUpper() + "] ";
                                }
                                else if (lDbDataQueryOrderByClause.Field.IsNameAsScript | lDbDataQueryOrderByClause.Field.IsGlobal)
                                {
                                    string lFieldName = "";
                                    if (lDbDataQueryOrderByClause.Field.IsGlobal)
                                        lDbDataQueryOrderByClause.Field.Name = "G";
                                    aScriptInterpreter.Interpret(lDbDataQueryOrderByClause.Field.Name, ref lFieldName, someVariables);
                                    aQuery += "[" + lFieldName.ToUpper() + "]";
                                }
                                else
                                    aQuery += "[" + lDbDataQueryOrderByClause.Field.Name.ToUpper() + "]";

                                // Sorting values other than Ascending and Descending write no
                                // direction, so the database's default order applies.
                                if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.Ascending)
                                {
                                    aQuery += " ASC";
                                }
                                else if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.Descending)
                                {
                                    aQuery += " DESC";
                                }
                            }
                            i++;
                        }
                    }
                    break;
                // UPDATE names the table without a database prefix. The SET assignments use the
                // same name and value rules as the WHERE tests.
                case DbDataQueryType.UpdateSimple:
                    aQuery = "UPDATE ";
                    aQuery += "[" + aDbDataQuery.DataTable + "]";
                    aQuery += " SET ";
                    i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";

                        if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                        {
                            string lFieldName = "";
                            if (lDbField.IsGlobal)
                                lDbField.Name = "G";
                            aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                            aQuery += "[" + lFieldName.ToUpper() + "]=";
                        }
                        else
                            aQuery += "[" + lDbField.Name.ToUpper() + "]=";
                        string lValue = null;
                        if (lDbField.Value != null)
                        {
                            lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                        }
                        if (lValue == null || lValue.ToUpper() == "NULL")
                        {
                            aQuery += "''";
                        }
                        else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                            | lDbField.ValueType == ObjectAttributeValueType.image
                            | lDbField.ValueType == ObjectAttributeValueType.text)
                        {
                            aQuery += lValue.Trim() == "" ? "''" : lValue;
                        }
                        else
                        {
                            aQuery += "'" + lValue.Replace("'", "''") + "'";
                        }
                        i++;
                    }
                    // A FROM list after SET is written only when entries exist. It uses the same
                    // join rules as the select.
                    if (aDbDataQuery.FromClause != null && aDbDataQuery.FromClause.Count > 0)
                    {
                        aQuery += " FROM ";
                        i = 0;
                        foreach (DbDataQueryFromStatement lDbDataQueryFromStatement in aDbDataQuery.FromClause)
                        {
                            if (i > 0)
                                aQuery += ", ";

                            foreach (DbDataQueryJointureStatement lDbDataQueryJointureStatement in lDbDataQueryFromStatement.JointureStatements)
                            {
                                switch (lDbDataQueryJointureStatement.Type)
                                {
                                    case DbDataQueryJointureType.LeftOuterJointure:
                                        aQuery += " LEFT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.RightOuterJointure:
                                        aQuery += " RIGHT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.FullOuterJointure:
                                        aQuery += " FULL OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.InnerJointure:
                                        aQuery += " INNER JOIN ";
                                        break;
                                }
                                if (lDbDataQueryJointureStatement.DataModule != null && lDbDataQueryJointureStatement.DataModule != "" && lDbDataQueryJointureStatement.DataModule != aDbDataQuery.DataModule)
                                {
                                    string lDatabaseName = mApplicationManager.GetDatabaseName(lDbDataQueryJointureStatement.DataModule);
                                    aQuery += "[" + lDatabaseName.ToUpper() + "].";
                                }
                                aQuery += "[" + lDbDataQueryJointureStatement.DataTable + "] ";
                                if (lDbDataQueryJointureStatement.DataTableAlias != null & lDbDataQueryJointureStatement.DataTableAlias != "")
                                {
                                    aQuery += " AS [" + lDbDataQueryJointureStatement.DataTableAlias.ToUpper() + "]";
                                }
                                if (lDbDataQueryJointureStatement.Type != DbDataQueryJointureType.NoJointure)
                                {
                                    aQuery += " ON ";
                                    string lJointureCondition = lDbDataQueryJointureStatement.Condition.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                        ref aTaskLog, someVariables);
                                    aQuery += lJointureCondition;
                                }
                            }

                            //UNION SELECT
                            if (lDbDataQueryFromStatement.UnionStatement != null && lDbDataQueryFromStatement.UnionStatement.DataQuery != null)
                            {
                                switch (lDbDataQueryFromStatement.UnionStatement.Type)
                                {
                                    case DbDataQueryUnionType.All:
                                        aQuery += " UNION ALL ";
                                        break;
                                }
                                string lUnionQuery = "";
                                aTaskLog.AddTaskResults(BuildQuery(lDbDataQueryFromStatement.UnionStatement.DataQuery, out lUnionQuery));
                                aQuery += "(" + lUnionQuery + ")";
                            }

                            i++;
                        }
                    }
                    // These WHERE tests qualify columns by alias or table and can use the field's
                    // Alias as the column name. The module prefix is skipped for the query's own
                    // module.
                    if (aDbDataQuery.IdFields.Count > 0)
                    {
                        aQuery += " WHERE ";
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.IdFields)
                        {
                            if (i > 0)
                                aQuery += " AND ";
                            // '&' binds tighter than '&&', so this reads as: module not null and
                            // not empty, and module different from the query's.
                            if (lDbField.DataModule != null & lDbField.DataModule != "" && lDbField.DataModule != aDbDataQuery.DataModule)
                            {
                                string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                                aQuery += "[" + lDatabaseName.ToUpper() + "].";
                            }
                            if (lDbField.DataTableAlias != null & lDbField.DataTableAlias != "")
                            {
                                aQuery += "[" + lDbField.DataTableAlias.ToUpper() + "].";
                            }
                            else if (lDbField.DataTable != null & lDbField.DataTable != "")
                            {
                                aQuery += "[" + lDbField.DataTable.ToUpper() + "].";
                            }
                            // A non-empty Alias replaces the field name in the test.
                            if (lDbField.Alias != null & lDbField.Alias != "")
                                aQuery += "[" + lDbField.Alias.ToUpper() + "]=";
                            else
                            {
                                if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                                {
                                    string lFieldName = "";
                                    if (lDbField.IsGlobal)
                                        lDbField.Name = "G";
                                    aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                    aQuery += "[" + lFieldName.ToUpper() + "]=";
                                }
                                else
                                    aQuery += "[" + lDbField.Name.ToUpper() + "]=";
                            }
                            string lValue = null;
                            if (lDbField.Value != null)
                            {
                                lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            }
                            if (lValue == null || lValue.ToUpper() == "NULL")
                            {
                                aQuery += "''";
                            }
                            else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    break;
                // DELETE targets the table without a prefix. With no IdFields no WHERE is written,
                // so the statement addresses every row of the table.
                case DbDataQueryType.DeleteSimple:
                    aQuery = "DELETE FROM ";
                    aQuery += "[" + aDbDataQuery.DataTable + "]";
                    if (aDbDataQuery.IdFields.Count > 0)
                    {
                        aQuery += " WHERE ";
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.IdFields)
                        {
                            if (i > 0)
                                aQuery += " AND ";
                            if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                            {
                                string lFieldName = "";
                                if (lDbField.IsGlobal)
                                    lDbField.Name = "G";
                                aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                aQuery += "[" + lFieldName.ToUpper() + "]=";
                            }
                            else
                                aQuery += "[" + lDbField.Name.ToUpper() + "]=";
                            string lValue = null;
                            if (lDbField.Value != null)
                            {
                                lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            }
                            if (lValue == null || lValue.ToUpper() == "NULL")
                            {
                                aQuery += "''";
                            }
                            else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    break;
                // The column list and the value list both come from Fields in the same order, so
                // position n in each belongs to the same field.
                case DbDataQueryType.InsertSimple:
                    aQuery = "INSERT INTO ";
                    aQuery += "[" + aDbDataQuery.DataTable + "]";
                    aQuery += " (";

                    i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";

                        if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                        {
                            string lFieldName = "";
                            if (lDbField.IsGlobal)
                                lDbField.Name = "G";
                            aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                            aQuery += "[" + lFieldName.ToUpper() + "]";
                        }
                        else
                            aQuery += "[" + lDbField.Name.ToUpper() + "]";
                        i++;
                    }
                    aQuery += ") VALUES (";
                    // With no fields, both lists are empty and the statement reads INSERT INTO [T]
                    // () VALUES ().
                    if (aDbDataQuery.Fields.Count > 0)
                    {
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.Fields)
                        {
                            if (i > 0)
                                aQuery += ", ";

                            string lValue = null;
                            if (lDbField.Value != null)
                            {
                                lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            }
                            if (lValue == null || lValue.ToUpper() == "NULL")
                            {
                                aQuery += "''";
                            }
                            else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    aQuery += ")";
                    break;
                // Reads table metadata through a connection opened for the query's module. It then
                // builds an INSERT whose column list holds every non-key column, followed by a
                // per-column list over the same columns and a WHERE built from IdFields.
                case DbDataQueryType.DuplicateSimple:
                    DataTable lColumnsTable = null;
                    DataTable lPrimaryKeysTable = null;
                    DataTable lColumnsToCopy = null;
                    if (!GetDbConnectionManager().OpenOleDbConnection_WithDataModule(aDbDataQuery.DataModule).HasTaskErrorsOrExceptions())
                    {
                        lColumnsTable = GetDbConnectionManager().GetTableColumnsDataTable(null, null, aDbDataQuery.DataTable);
                        lPrimaryKeysTable = GetDbConnectionManager().GetPrimaryKeysTable(aDbDataQuery.DataModule, "", aDbDataQuery.DataTable);
                    }
                    // Needs both metadata tables and at least one IdField. Otherwise nothing is
                    // built and aQuery stays empty.
                    if (lColumnsTable != null & lPrimaryKeysTable != null & aDbDataQuery.IdFields.Count > 0)
                    {
                        // Works on a copy, so the column metadata table itself keeps all of its
                        // rows.
                        lColumnsToCopy = lColumnsTable.Copy();
                        for (i = 0; i < lColumnsToCopy.Rows.Count; i++)
                        {
                            DataRow lColumnRow = lColumnsToCopy.Rows[i];
                            foreach (DataRow lPrimaryKeyRow in lPrimaryKeysTable.Rows)
                            {
                                if (lColumnRow[""].ToString().ToUpper().Equals(lPrimaryKeyRow[""].ToString().ToUpper()))
                                {
                                    // After RemoveAt, the next row shifts into index i. Stepping i
                                    // back makes the loop's i++ revisit that index. Example: rows
                                    // A, B, C with B a key: B is removed at index 1, i returns to
                                    // 1 and C is checked.
                                    lColumnsToCopy.Rows.RemoveAt(i);
                                    i--;
                                    break;
                                }
                            }
                        }
                        // The column list names every remaining column in upper case and in
                        // brackets.
                        aQuery = "INSERT INTO ";
                        aQuery += "[" + aDbDataQuery.DataTable + "]";
                        aQuery += " (";
                        i = 0;
                        foreach (DataRow lColumnNameRow in lColumnsToCopy.Rows)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            aQuery += "[" + lColumnNameRow[""].ToString().ToUpper() + "]";
                            i++;
                        }
                        aQuery += "";
                        i = 0;
                        // The second list walks the same remaining rows in the same order, so each
                        // entry lines up with its column. The nested-level column, __IS_MODIFIED
                        // and LAST_UPDATE are written differently from the plain column copy.
                        foreach (DataRow lColumnValueRow in lColumnsToCopy.Rows)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            if (lColumnValueRow[""].ToString().ToUpper() == Level.LEVEL_FIELD_NAME_NESTED_LEVEL)
                            {
                                // The nested-level column gets text built from the application's
                                // current time stamp and the column name, instead of a copy of the
                                // source value.
                                aQuery += "" + mApplicationManager.GetCurrentTimeStamp() + ""
                                    + lColumnValueRow[""].ToString().ToUpper() + "]";
                            }
                            else if (lColumnValueRow[""].ToString().ToUpper() == "__IS_MODIFIED")
                            {
                                aQuery += "";
                            }
                            else if (lColumnValueRow[""].ToString().ToUpper() == "LAST_UPDATE")
                            {
                                aQuery += "";
                            }
                            else
                            {
                                aQuery += "[" + lColumnValueRow[""].ToString().ToUpper() + "]";
                            }
                            i++;
                        }
                        aQuery += "" + aDbDataQuery.DataTable + "] ";
                        aQuery += " WHERE ";
                        i = 0;
                        // The WHERE tests reuse the equality rules of the other statements to pick
                        // the source rows.
                        foreach (DbDataField lDbField in aDbDataQuery.IdFields)
                        {
                            if (i > 0)
                                aQuery += " AND ";
                            if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                            {
                                string lFieldName = "";
                                if (lDbField.IsGlobal)
                                    lDbField.Name = "G";
                                aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                aQuery += "[" + lFieldName.ToUpper() + "]=";
                            }
                            else
                                aQuery += "[" + lDbField.Name.ToUpper() + "]=";
                            string lValue = null;
                            if (lDbField.Value != null)
                            {
                                lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            }
                            if (lValue == null || lValue.ToUpper() == "NULL")
                            {
                                aQuery += "''";
                            }
                            else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    break;
                // Each field adds its name and then type text chosen by its value type. The size
                // is appended only when Size is not -1.
                case DbDataQueryType.CreateTable:
                    aQuery = "";
                    aQuery += "[" + aDbDataQuery.DataTable + "]";
                    aQuery += " (";
                    i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                        {
                            string lFieldName = "";
                            if (lDbField.IsGlobal)
                                lDbField.Name = "G";
                            aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                            aQuery += "[" + lFieldName.ToUpper() + "]";
                        }
                        else
                            aQuery += "[" + lDbField.Name.ToUpper() + "]";
                        if (lDbField.ValueType == ObjectAttributeValueType.image)
                        {
                            aQuery += "";
                        }
                        else if (lDbField.ValueType == ObjectAttributeValueType.dateTime)
                        {
                            aQuery += "";
                        }
                        else if (lDbField.Size == -1)
                        {
                            aQuery += "";
                        }
                        else
                        {
                            // Example: a field with Size 50 adds 50 followed by a closing
                            // parenthesis.
                            aQuery += "" + lDbField.Size.ToString() + ")";
                        }
                        i++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Build a query (private)
        /// </summary>
        /// <param name="aTaskLog"></param>
        /// <param name="aScriptInterpreter"></param>
        /// <param name="aDbDataQuery"></param>
        /// <param name="someVariables"></param>
        /// <param name="aQuery"></param>
        private void BuildQuery_Default(TaskLog aTaskLog, ScriptInterpreter aScriptInterpreter, DbDataQueryAdvanced aDbDataQuery, Hashtable someVariables, out string aQuery)
        {
            // Advanced variant of the bracket builder. Filters come from WhereClause, GROUP BY and
            // HAVING are supported, and the star selection is written after any table prefix
            // instead of in a separate branch.
            aQuery = "";

            switch (aDbDataQuery.Type)
            {
                case DbDataQueryType.SelectSimple:
                    aQuery = "SELECT ";
                    if (aDbDataQuery.IsDistinct == true)
                    {
                        aQuery += "DISTINCT ";
                    }
                    // TOP is placed in the same way as in the simple builder: right after SELECT
                    // or DISTINCT when Top is not -1.
                    if (aDbDataQuery.Top > -1)
                        aQuery += "TOP " + aDbDataQuery.Top.ToString() + " ";
                    int i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        // A column reference is written as: optional database prefix, then alias
                        // or table, then * for IsAll or the column name. Example: IsAll with
                        // DataTableAlias g gives [G].*.
                        if (lDbField.Value == null)
                        {
                            if (lDbField.DataModule != null && lDbField.DataModule != "" && lDbField.DataModule != aDbDataQuery.DataModule)
                            {
                                string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                                aQuery += "[" + lDatabaseName.ToUpper() + "].";
                            }
                            if (lDbField.DataTableAlias != null & lDbField.DataTableAlias != "")
                            {
                                aQuery += "[" + lDbField.DataTableAlias.ToUpper() + "].";
                            }
                            else if (lDbField.DataTable != null & lDbField.DataTable != "")
                            {
                                aQuery += "[" + lDbField.DataTable.ToUpper() + "].";
                            }
                            if (lDbField.IsAll)
                            {
                                aQuery += "*";
                            }
                            else
                            {
                                if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                                {
                                    string lFieldName = "";
                                    if (lDbField.IsGlobal)
                                        lDbField.Name = "G";
                                    aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                    aQuery += "[" + lFieldName.ToUpper() + "]";
                                }
                                else
                                    aQuery += "[" + lDbField.Name.ToUpper() + "]";
                                // Aliases are written only for named columns, never for star
                                // selections.
                                if (lDbField.Alias != null & lDbField.Alias != "")
                                {
                                    aQuery += " AS [" + lDbField.Alias.ToUpper() + "]";
                                }
                            }
                        }
                        else
                        {
                            // Computed values follow the simple builder's rules: typed values as
                            // evaluated, blank ones as '', everything else quoted.
                            string lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            if (lDbField.Alias != null & lDbField.Alias != "")
                            {
                                aQuery += " AS [" + lDbField.Alias.ToUpper() + "]";
                            }
                        }
                        i++;
                    }
                    aQuery += " FROM ";
                    i = 0;
                    // FromClause is iterated without a null test, so an advanced select must have
                    // a non-null FROM list. An empty list leaves nothing after FROM.
                    foreach (DbDataQueryFromStatement lDbDataQueryFromStatement in aDbDataQuery.FromClause)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        foreach (DbDataQueryJointureStatement lDbDataQueryJointureStatement in lDbDataQueryFromStatement.JointureStatements)
                        {
                            switch (lDbDataQueryJointureStatement.Type)
                            {
                                case DbDataQueryJointureType.LeftOuterJointure:
                                    aQuery += " LEFT OUTER JOIN ";
                                    break;
                                case DbDataQueryJointureType.RightOuterJointure:
                                    aQuery += " RIGHT OUTER JOIN ";
                                    break;
                                case DbDataQueryJointureType.FullOuterJointure:
                                    aQuery += " FULL OUTER JOIN ";
                                    break;
                                case DbDataQueryJointureType.InnerJointure:
                                    aQuery += " INNER JOIN ";
                                    break;
                            }
                            if (lDbDataQueryJointureStatement.DataModule != null && lDbDataQueryJointureStatement.DataModule != "" && lDbDataQueryJointureStatement.DataModule != aDbDataQuery.DataModule)
                            {
                                string lDatabaseName = mApplicationManager.GetDatabaseName(lDbDataQueryJointureStatement.DataModule);
                                aQuery += "[" + lDatabaseName.ToUpper() + "].";
                            }
                            aQuery += "[" + lDbDataQueryJointureStatement.DataTable + "] ";
                            if (lDbDataQueryJointureStatement.DataTableAlias != null & lDbDataQueryJointureStatement.DataTableAlias != "")
                            {
                                aQuery += " AS [" + lDbDataQueryJointureStatement.DataTableAlias.ToUpper() + "]";
                            }
                            if (lDbDataQueryJointureStatement.Type != DbDataQueryJointureType.NoJointure)
                            {
                                aQuery += " ON ";
                                string lJointureCondition = lDbDataQueryJointureStatement.Condition.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                                aQuery += lJointureCondition;
                            }
                        }
                        //UNION SELECT
                        if (lDbDataQueryFromStatement.UnionStatement != null && lDbDataQueryFromStatement.UnionStatement.DataQuery != null)
                        {
                            switch (lDbDataQueryFromStatement.UnionStatement.Type)
                            {
                                case DbDataQueryUnionType.All:
                                    aQuery += " UNION ALL ";
                                    break;
                            }
                            string lUnionQuery = "";
                            aTaskLog.AddTaskResults(BuildQuery(lDbDataQueryFromStatement.UnionStatement.DataQuery, out lUnionQuery));
                            aQuery += "(" + lUnionQuery + ")";
                        }
                        i++;
                    }
                    // WhereClause is evaluated once and appended unchanged, so it carries its own
                    // operators and parentheses.
                    if (aDbDataQuery.WhereClause != null)
                    {
                        aQuery += " WHERE ";
                        string lWhereClause = aDbDataQuery.WhereClause.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                        aQuery += lWhereClause;
                    }
                    // GROUP BY entries are separated by commas. Only a null Alias falls back to
                    // the qualified column name.
                    if (aDbDataQuery.GroupByClause != null)
                    {
                        aQuery += " GROUP BY ";
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.GroupByClause.Fields)
                        {
                            if (i > 0)
                                aQuery += ", ";

                            if (lDbField.Alias != null)
                                aQuery += "[" + lDbField.Alias.ToUpper() + "]";
                            else
                            {
                                // A database prefix is considered only when a table is given, and
                                // the table name is not upper-cased here.
                                if (lDbField.DataTable != null & lDbField.DataTable != "")
                                {
                                    if (lDbField.DataModule != null && lDbField.DataModule != "" && lDbField.DataModule != aDbDataQuery.DataModule)
                                    {
                                        string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                                        aQuery += "[" + lDatabaseName.ToUpper() + "].";
                                    }
                                    aQuery += "[" + lDbField.DataTable + "].";
                                }
                                if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                                {
                                    string lFieldName = "";
                                    if (lDbField.IsGlobal)
                                        lDbField.Name = "G";
                                    aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                    aQuery += "[" + lFieldName.ToUpper() + "]";
                                }
                                else
                                    aQuery += "[" + lDbField.Name.ToUpper() + "]";
                            }
                            i++;
                        }
                    }
                    // HAVING is appended after GROUP BY as evaluated text.
                    if (aDbDataQuery.HavingClause != null)
                    {
                        aQuery += " HAVING ";
                        string lHavingClause = aDbDataQuery.HavingClause.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                        aQuery += lHavingClause;
                    }
                    // Ordering follows the simple builder: RAND() for RandomOrder, an alias before
                    // the name, and an optional direction.
                    if (aDbDataQuery.OrderByStatements.Count > 0)
                    {
                        aQuery += " ORDER BY ";
                        i = 0;
                        foreach (DbDataQueryOrderByStatement lDbDataQueryOrderByClause in aDbDataQuery.OrderByStatements)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.RandomOrder)
                            {
                                aQuery += " RAND() ";
                            }
                            else
                            {
                                if (lDbDataQueryOrderByClause.Field.DataModule != null && lDbDataQueryOrderByClause.Field.DataModule != "" && lDbDataQueryOrderByClause.Field.DataModule != aDbDataQuery.DataModule)
                                {
                                    string lDatabaseName = mApplicationManager.GetDatabaseName(lDbDataQueryOrderByClause.Field.DataModule);
                                    aQuery += "[" + lDatabaseName.ToUpper() + "].";
                                }
                                if (lDbDataQueryOrderByClause.Field.DataTableAlias != null & lDbDataQueryOrderByClause.Field.DataTableAlias != "")
                                {
                                    aQuery += "[" + lDbDataQueryOrderByClause.Field.DataTableAlias.ToUpper() + "].";
                                }
                                else if (lDbDataQueryOrderByClause.Field.DataTable != null & lDbDataQueryOrderByClause.Field.DataTable != "")
                                {
                                    aQuery += "[" + lDbDataQueryOrderByClause.Field.DataTable.ToUpper() + "].";
                                }
                                if (lDbDataQueryOrderByClause.Field.Alias != null & lDbDataQueryOrderByClause.Field.Alias != "")
                                {
                                    aQuery += "[" + lDbDataQueryOrderByClause.Field.Alias.ToUpper() + "] ";
                                }
                                else if (lDbDataQueryOrderByClause.Field.IsNameAsScript | lDbDataQueryOrderByClause.Field.IsGlobal)
                                {
                                    string lFieldName = "";
                                    if (lDbDataQueryOrderByClause.Field.IsGlobal)
                                        lDbDataQueryOrderByClause.Field.Name = "G";
                                    aScriptInterpreter.Interpret(lDbDataQueryOrderByClause.Field.Name, ref lFieldName, someVariables);
                                    aQuery += "[" + lFieldName.ToUpper() + "]";
                                }
                                else
                                    aQuery += "[" + lDbDataQueryOrderByClause.Field.Name.ToUpper() + "]";
                                if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.Ascending)
                                {
                                    aQuery += " ASC";
                                }
                                else if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.Descending)
                                {
                                    aQuery += " DESC";
                                }
                            }
                            i++;
                        }
                    }
                    break;
                case DbDataQueryType.UpdateSimple:
                    aQuery = "UPDATE ";
                    // Unlike the simple UPDATE, the target table is prefixed with its own module's
                    // database name whenever that name is not empty.
                    string lUpdateDatabaseName = mApplicationManager.GetDatabaseName(aDbDataQuery.DataModule);
                    if (lUpdateDatabaseName != "")
                        aQuery += "[" + lUpdateDatabaseName.ToUpper() + "].";
                    aQuery += "[" + aDbDataQuery.DataTable + "]";
                    aQuery += " SET ";
                    i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        if (lDbField.DataModule != null && lDbField.DataModule != "" && lDbField.DataModule != aDbDataQuery.DataModule)
                        {
                            string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                            aQuery += "[" + lDatabaseName.ToUpper() + "].";
                        }
                        // Only a null DataTable skips the table qualifier on a SET target. The
                        // qualifier is upper-cased.
                        if (lDbField.DataTable != null)
                        {
                            aQuery += "[" + lDbField.DataTable.ToUpper() + "].";
                        }
                        if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                        {
                            string lFieldName = "";
                            if (lDbField.IsGlobal)
                                lDbField.Name = "G";
                            aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                            aQuery += "[" + lFieldName.ToUpper() + "]=";
                        }
                        else
                            aQuery += "[" + lDbField.Name.ToUpper() + "]=";

                        string lValue = null;
                        if (lDbField.Value != null)
                        {
                            lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                        }
                        if (lValue == null || lValue.ToUpper() == "NULL")
                        {
                            aQuery += "''";
                        }
                        else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                            | lDbField.ValueType == ObjectAttributeValueType.image
                            | lDbField.ValueType == ObjectAttributeValueType.text)
                        {
                            aQuery += lValue.Trim() == "" ? "''" : lValue;
                        }
                        else
                        {
                            aQuery += "'" + lValue.Replace("'", "''") + "'";
                        }
                        i++;
                    }
                    // An optional FROM after SET, built as in the select.
                    if (aDbDataQuery.FromClause != null && aDbDataQuery.FromClause.Count > 0)
                    {
                        aQuery += " FROM ";
                        i = 0;
                        foreach (DbDataQueryFromStatement lDbDataQueryFromStatement in aDbDataQuery.FromClause)
                        {
                            if (i > 0)
                                aQuery += ", ";

                            foreach (DbDataQueryJointureStatement lDbDataQueryJointureStatement in lDbDataQueryFromStatement.JointureStatements)
                            {
                                switch (lDbDataQueryJointureStatement.Type)
                                {
                                    case DbDataQueryJointureType.LeftOuterJointure:
                                        aQuery += " LEFT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.RightOuterJointure:
                                        aQuery += " RIGHT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.FullOuterJointure:
                                        aQuery += " FULL OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.InnerJointure:
                                        aQuery += " INNER JOIN ";
                                        break;
                                }
                                if (lDbDataQueryJointureStatement.DataModule != null && lDbDataQueryJointureStatement.DataModule != "" && lDbDataQueryJointureStatement.DataModule != aDbDataQuery.DataModule)
                                {
                                    string lDatabaseName = mApplicationManager.GetDatabaseName(lDbDataQueryJointureStatement.DataModule);
                                    aQuery += "[" + lDatabaseName.ToUpper() + "].";
                                }
                                aQuery += "[" + lDbDataQueryJointureStatement.DataTable + "] ";
                                if (lDbDataQueryJointureStatement.DataTableAlias != null & lDbDataQueryJointureStatement.DataTableAlias != "")
                                {
                                    aQuery += " AS [" + lDbDataQueryJointureStatement.DataTableAlias.ToUpper() + "]";
                                }
                                if (lDbDataQueryJointureStatement.Type != DbDataQueryJointureType.NoJointure)
                                {
                                    aQuery += " ON ";
                                    string lJointureCondition = lDbDataQueryJointureStatement.Condition.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                        ref aTaskLog, someVariables);
                                    aQuery += lJointureCondition;
                                }
                            }

                            //UNION SELECT
                            if (lDbDataQueryFromStatement.UnionStatement != null && lDbDataQueryFromStatement.UnionStatement.DataQuery != null)
                            {
                                switch (lDbDataQueryFromStatement.UnionStatement.Type)
                                {
                                    case DbDataQueryUnionType.All:
                                        aQuery += " UNION ALL ";
                                        break;
                                }
                                string lUnionQuery = "";
                                aTaskLog.AddTaskResults(BuildQuery(lDbDataQueryFromStatement.UnionStatement.DataQuery, out lUnionQuery));
                                aQuery += "(" + lUnionQuery + ")";
                            }

                            i++;
                        }
                    }
                    // The WHERE text comes from the expression, not from IdFields.
                    if (aDbDataQuery.WhereClause != null)
                    {
                        aQuery += " WHERE ";
                        string lWhereClause = aDbDataQuery.WhereClause.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                        aQuery += lWhereClause;
                    }
                    break;
                case DbDataQueryType.DeleteSimple:
                    aQuery = "DELETE FROM ";
                    // DELETE is prefixed with the module's database when its name is not empty.
                    // Without a WhereClause no WHERE is written, so every row is addressed.
                    string lDeleteDatabaseName = mApplicationManager.GetDatabaseName(aDbDataQuery.DataModule);
                    if (lDeleteDatabaseName != "")
                        aQuery += "[" + lDeleteDatabaseName.ToUpper() + "].";
                    aQuery += "[" + aDbDataQuery.DataTable + "]";
                    if (aDbDataQuery.WhereClause != null)
                    {
                        aQuery += " WHERE ";
                        string lWhereClause = aDbDataQuery.WhereClause.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                        aQuery += lWhereClause;
                    }
                    break;
                case DbDataQueryType.InsertSimple:
                    aQuery = "INSERT INTO ";
                    // Same INSERT layout as the simple builder, prefixed with the database of the
                    // query's module.
                    string lInsertDatabaseName = mApplicationManager.GetDatabaseName(aDbDataQuery.DataModule);
                    if (lInsertDatabaseName != "")
                        aQuery += "[" + lInsertDatabaseName.ToUpper() + "].";
                    aQuery += "[" + aDbDataQuery.DataTable + "]";
                    aQuery += " (";

                    i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";

                        if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                        {
                            string lFieldName = "";
                            if (lDbField.IsGlobal)
                                lDbField.Name = "G";
                            aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                            aQuery += "[" + lFieldName.ToUpper() + "]";
                        }
                        else
                            aQuery += "[" + lDbField.Name.ToUpper() + "]";
                        i++;
                    }
                    aQuery += ") VALUES (";
                    if (aDbDataQuery.Fields.Count > 0)
                    {
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.Fields)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            string lValue = null;
                            if (lDbField.Value != null)
                            {
                                lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            }
                            if (lValue == null || lValue.ToUpper() == "NULL")
                            {
                                aQuery += "''";
                            }
                            else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    aQuery += ")";
                    break;
            }
        }

        /// <summary>
        /// Build a query for the MySql provider (private)
        /// </summary>
        /// <param name="aTaskLog"></param>
        /// <param name="aScriptInterpreter"></param>
        /// <param name="aDbDataQuery"></param>
        /// <param name="someVariables"></param>
        /// <param name="aQuery"></param>
        private void BuildQuery_MySql(TaskLog aTaskLog, ScriptInterpreter aScriptInterpreter, DbDataQuerySimple aDbDataQuery, Hashtable someVariables, out string aQuery)
        {
            // MySQL dialect of the simple builder. Identifiers go in backticks, a database prefix
            // is dropped when the resolved name is empty, and the row limit is written as LIMIT at
            // the end instead of TOP.
            aQuery = "";

            switch (aDbDataQuery.Type)
            {
                case DbDataQueryType.SelectSimple:
                    aQuery = "SELECT ";
                    if (aDbDataQuery.IsDistinct == true)
                    {
                        aQuery += "DISTINCT ";
                    }
                    // No TOP is written here; the limit is appended after ORDER BY.
                    int i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        // Star selection as in the bracket builder, but with backticks, for
                        // example `REFDB`.`UNITS`.*.
                        if (lDbField.IsAll)
                        {
                            if (lDbField.DataModule != null && lDbField.DataModule != "" && lDbField.DataModule != aDbDataQuery.DataModule)
                            {
                                string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                                // An empty database name omits the prefix entirely, instead of
                                // writing an empty quoted name.
                                if (lDatabaseName != "")
                                    aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                            }
                            if (lDbField.DataTableAlias != null & lDbField.DataTableAlias != "")
                            {
                                aQuery += "`" + lDbField.DataTableAlias.ToUpper() + "`.";
                            }
                            else if (lDbField.DataTable != null & lDbField.DataTable != "")
                            {
                                aQuery += "`" + lDbField.DataTable.ToUpper() + "`.";
                            }
                            aQuery += "*";
                        }
                        else if (lDbField.Value == null)
                        {
                            if (lDbField.DataModule != null && lDbField.DataModule != "" && lDbField.DataModule != aDbDataQuery.DataModule)
                            {
                                string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                                if (lDatabaseName != "")
                                    aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                            }
                            if (lDbField.DataTable != null && lDbField.DataTable != "")
                            {
                                aQuery += "`" + lDbField.DataTable + "`.";
                            }
                            if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                            {
                                string lFieldName = "";
                                if (lDbField.IsGlobal)
                                    lDbField.Name = "G";
                                aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                aQuery += "`" + lFieldName.ToUpper() + "`";
                            }
                            else
                                aQuery += "`" + lDbField.Name.ToUpper() + "`";

                            if (lDbField.Alias != null & lDbField.Alias != "")
                            {
                                aQuery += " AS `" + lDbField.Alias.ToUpper() + "`";
                            }
                        }
                        else
                        {
                            // Computed values follow the bracket builder's quoting: single quotes
                            // doubled, and typed values taken as evaluated.
                            string lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            if (lDbField.Alias != null & lDbField.Alias != "")
                            {
                                aQuery += " AS `" + lDbField.Alias.ToUpper() + "`";
                            }
                        }
                        i++;
                    }
                    aQuery += " FROM ";

                    //WITHOUT JOINTURES
                    if (aDbDataQuery.FromClause == null || aDbDataQuery.FromClause.Count == 0)
                    {
                        // With no FROM entries, the query's own table is written in backticks.
                        aQuery += "`" + aDbDataQuery.DataTable + "`";
                    }
                    else
                    {
                        i = 0;
                        foreach (DbDataQueryFromStatement lDbDataQueryFromStatement in aDbDataQuery.FromClause)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            foreach (DbDataQueryJointureStatement lDbDataQueryJointureStatement in lDbDataQueryFromStatement.JointureStatements)
                            {
                                switch (lDbDataQueryJointureStatement.Type)
                                {
                                    case DbDataQueryJointureType.LeftOuterJointure:
                                        aQuery += " LEFT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.RightOuterJointure:
                                        aQuery += " RIGHT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.FullOuterJointure:
                                        aQuery += " FULL OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.InnerJointure:
                                        aQuery += " INNER JOIN ";
                                        break;
                                }
                                // A joined table from another module gets the database prefix when
                                // the resolved name is not empty.
                                if (lDbDataQueryJointureStatement.DataModule != null && lDbDataQueryJointureStatement.DataModule != "" 
                                    && lDbDataQueryJointureStatement.DataModule != aDbDataQuery.DataModule)
                                {
                                    string lDatabaseName = mApplicationManager.GetDatabaseName(lDbDataQueryJointureStatement.DataModule);
                                    if (lDatabaseName != "")
                                        aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                                }
                                aQuery += "`" + lDbDataQueryJointureStatement.DataTable + "` ";
                                if (lDbDataQueryJointureStatement.DataTableAlias != null & lDbDataQueryJointureStatement.DataTableAlias != "")
                                {
                                    aQuery += " AS `" + lDbDataQueryJointureStatement.DataTableAlias.ToUpper() + "`";
                                }
                                if (lDbDataQueryJointureStatement.Type != DbDataQueryJointureType.NoJointure)
                                {
                                    aQuery += " ON ";
                                    string lJointureCondition = lDbDataQueryJointureStatement.Condition.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                        ref aTaskLog, someVariables);
                                    aQuery += lJointureCondition;
                                }
                            }
                            //UNION SELECT
                            if (lDbDataQueryFromStatement.UnionStatement != null && lDbDataQueryFromStatement.UnionStatement.DataQuery != null)
                            {
                                switch (lDbDataQueryFromStatement.UnionStatement.Type)
                                {
                                    case DbDataQueryUnionType.All:
                                        aQuery += " UNION ALL ";
                                        break;
                                }
                                string lUnionQuery = "";
                                // The union sub-query goes through the public BuildQuery, so it
                                // uses the provider of its own module, which need not be mysql.
                                aTaskLog.AddTaskResults(BuildQuery(lDbDataQueryFromStatement.UnionStatement.DataQuery, out lUnionQuery));
                                aQuery += "(" + lUnionQuery + ")";
                            }
                            i++;
                        }
                    }
                    // WHERE from IdFields. The module prefix is written for any module, the
                    // query's own included, when the database name is not empty.
                    if (aDbDataQuery.IdFields.Count > 0)
                    {
                        aQuery += " WHERE ";
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.IdFields)
                        {
                            if (i > 0)
                                aQuery += " AND ";
                            if (lDbField.DataModule != null & lDbField.DataModule != "")
                            {
                                string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                                if (lDatabaseName != "")
                                    aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                            }
                            if (lDbField.DataTable != null & lDbField.DataTable != "")
                            {
                                aQuery += "`" + lDbField.DataTable + "`.";
                            }
                            if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                            {
                                string lFieldName = "";
                                if (lDbField.IsGlobal)
                                    lDbField.Name = "G";
                                aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                aQuery += "`" + lFieldName.ToUpper() + "`=";
                            }
                            else
                                aQuery += "`" + lDbField.Name.ToUpper() + "`=";
                            string lValue = null;
                            if (lDbField.Value != null)
                            {
                                lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            }
                            // No value, or NULL in any letter case, becomes '' here as well.
                            if (lValue == null || lValue.ToUpper() == "NULL")
                            {
                                aQuery += "''";
                            }
                            else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    // RandomOrder writes RAND(). Other entries prefer the alias, then a scripted
                    // or plain name.
                    if (aDbDataQuery.OrderByStatements.Count > 0)
                    {
                        aQuery += " ORDER BY ";
                        i = 0;
                        foreach (DbDataQueryOrderByStatement lDbDataQueryOrderByClause in aDbDataQuery.OrderByStatements)
                        {
                            if (i > 0)
                                aQuery += ", ";

                            if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.RandomOrder)
                            {
                                aQuery += " RAND() ";
                            }
                            else
                            {
                                if (lDbDataQueryOrderByClause.Field.DataModule != null && lDbDataQueryOrderByClause.Field.DataModule != "" && lDbDataQueryOrderByClause.Field.DataModule != aDbDataQuery.DataModule)
                                {
                                    string lDatabaseName = mApplicationManager.GetDatabaseName(lDbDataQueryOrderByClause.Field.DataModule);
                                    if (lDatabaseName != "")
                                        aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                                }
                                if (lDbDataQueryOrderByClause.Field.DataTableAlias != null & lDbDataQueryOrderByClause.Field.DataTableAlias != "")
                                {
                                    aQuery += "`" + lDbDataQueryOrderByClause.Field.DataTableAlias.ToUpper() + "`.";
                                }
                                else if (lDbDataQueryOrderByClause.Field.DataTable != null & lDbDataQueryOrderByClause.Field.DataTable != "")
                                {
                                    aQuery += "`" + lDbDataQueryOrderByClause.Field.DataTable.ToUpper() + "`.";
                                }
                                if (lDbDataQueryOrderByClause.Field.Alias != null & lDbDataQueryOrderByClause.Field.Alias != "")
                                {
                                    aQuery += "`" + lDbDataQueryOrderByClause.Field.Alias.ToUpper() + "` ";
                                }
                                else if (lDbDataQueryOrderByClause.Field.IsNameAsScript | lDbDataQueryOrderByClause.Field.IsGlobal)
                                {
                                    string lFieldName = "";
                                    if (lDbDataQueryOrderByClause.Field.IsGlobal)
                                        lDbDataQueryOrderByClause.Field.Name = "G";
                                    aScriptInterpreter.Interpret(lDbDataQueryOrderByClause.Field.Name, ref lFieldName, someVariables);
                                    aQuery += "`" + lFieldName.ToUpper() + "`";
                                }
                                else
                                    aQuery += "`" + lDbDataQueryOrderByClause.Field.Name.ToUpper() + "`";
                                if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.Ascending)
                                {
                                    aQuery += " ASC";
                                }
                                else if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.Descending)
                                {
                                    aQuery += " DESC";
                                }
                            }
                            i++;
                        }
                    }
                    // Top of -1 means no limit; otherwise LIMIT n closes the statement. Example:
                    // Top 10 with one ordering gives ... ORDER BY `NAME` ASC LIMIT 10.
                    if (aDbDataQuery.Top > -1)
                        aQuery += " LIMIT " + aDbDataQuery.Top.ToString();
                    break;
                // UPDATE without a database prefix. SET values use the shared null and quoting
                // rules.
                case DbDataQueryType.UpdateSimple:
                    aQuery = "UPDATE ";
                    aQuery += "`" + aDbDataQuery.DataTable + "`";
                    aQuery += " SET ";
                    i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";

                        if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                        {
                            string lFieldName = "";
                            if (lDbField.IsGlobal)
                                lDbField.Name = "G";
                            aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                            aQuery += "`" + lFieldName.ToUpper() + "`=";
                        }
                        else
                            aQuery += "`" + lDbField.Name.ToUpper() + "`=";
                        string lValue = null;
                        if (lDbField.Value != null)
                        {
                            lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                        }
                        if (lValue == null || lValue.ToUpper() == "NULL")
                        {
                            aQuery += "''";
                        }
                        else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                            | lDbField.ValueType == ObjectAttributeValueType.image
                            | lDbField.ValueType == ObjectAttributeValueType.text)
                        {
                            aQuery += lValue.Trim() == "" ? "''" : lValue;
                        }
                        else
                        {
                            aQuery += "'" + lValue.Replace("'", "''") + "'";
                        }
                        i++;
                    }
                    // An optional FROM after SET, with backtick-quoted tables and evaluated join
                    // conditions.
                    if (aDbDataQuery.FromClause != null && aDbDataQuery.FromClause.Count > 0)
                    {
                        aQuery += " FROM ";
                        i = 0;
                        foreach (DbDataQueryFromStatement lDbDataQueryFromStatement in aDbDataQuery.FromClause)
                        {
                            if (i > 0)
                                aQuery += ", ";

                            foreach (DbDataQueryJointureStatement lDbDataQueryJointureStatement in lDbDataQueryFromStatement.JointureStatements)
                            {
                                switch (lDbDataQueryJointureStatement.Type)
                                {
                                    case DbDataQueryJointureType.LeftOuterJointure:
                                        aQuery += " LEFT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.RightOuterJointure:
                                        aQuery += " RIGHT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.FullOuterJointure:
                                        aQuery += " FULL OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.InnerJointure:
                                        aQuery += " INNER JOIN ";
                                        break;
                                }
                                if (lDbDataQueryJointureStatement.DataModule != null && lDbDataQueryJointureStatement.DataModule != "" && lDbDataQueryJointureStatement.DataModule != aDbDataQuery.DataModule)
                                {
                                    string lDatabaseName = mApplicationManager.GetDatabaseName(lDbDataQueryJointureStatement.DataModule);
                                    if (lDatabaseName != "")
                                        aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                                }
                                aQuery += "`" + lDbDataQueryJointureStatement.DataTable + "` ";
                                if (lDbDataQueryJointureStatement.DataTableAlias != null & lDbDataQueryJointureStatement.DataTableAlias != "")
                                {
                                    aQuery += " AS `" + lDbDataQueryJointureStatement.DataTableAlias.ToUpper() + "`";
                                }
                                if (lDbDataQueryJointureStatement.Type != DbDataQueryJointureType.NoJointure)
                                {
                                    aQuery += " ON ";
                                    string lJointureCondition = lDbDataQueryJointureStatement.Condition.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                        ref aTaskLog, someVariables);
                                    aQuery += lJointureCondition;
                                }
                            }

                            //UNION SELECT
                            if (lDbDataQueryFromStatement.UnionStatement != null && lDbDataQueryFromStatement.UnionStatement.DataQuery != null)
                            {
                                switch (lDbDataQueryFromStatement.UnionStatement.Type)
                                {
                                    case DbDataQueryUnionType.All:
                                        aQuery += " UNION ALL ";
                                        break;
                                }
                                string lUnionQuery = "";
                                aTaskLog.AddTaskResults(BuildQuery(lDbDataQueryFromStatement.UnionStatement.DataQuery, out lUnionQuery));
                                aQuery += "(" + lUnionQuery + ")";
                            }

                            i++;
                        }
                    }
                    // WHERE tests can use the alias as the column name, and the query's own module
                    // is not prefixed.
                    if (aDbDataQuery.IdFields.Count > 0)
                    {
                        aQuery += " WHERE ";
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.IdFields)
                        {
                            if (i > 0)
                                aQuery += " AND ";
                            if (lDbField.DataModule != null & lDbField.DataModule != "" && lDbField.DataModule != aDbDataQuery.DataModule)
                            {
                                string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                                if (lDatabaseName != "")
                                    aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                            }
                            if (lDbField.DataTableAlias != null & lDbField.DataTableAlias != "")
                            {
                                aQuery += "`" + lDbField.DataTableAlias.ToUpper() + "`.";
                            }
                            else if (lDbField.DataTable != null & lDbField.DataTable != "")
                            {
                                aQuery += "`" + lDbField.DataTable.ToUpper() + "`.";
                            }
                            if (lDbField.Alias != null & lDbField.Alias != "")
                                aQuery += "`" + lDbField.Alias.ToUpper() + "`=";
                            else
                            {
                                if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                                {
                                    string lFieldName = "";
                                    if (lDbField.IsGlobal)
                                        lDbField.Name = "G";
                                    aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                    aQuery += "`" + lFieldName.ToUpper() + "`=";
                                }
                                else
                                    aQuery += "`" + lDbField.Name.ToUpper() + "`=";
                            }
                            string lValue = null;
                            if (lDbField.Value != null)
                            {
                                lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            }
                            if (lValue == null || lValue.ToUpper() == "NULL")
                            {
                                aQuery += "''";
                            }
                            else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    break;
                // DELETE with an optional WHERE from IdFields. With none, every row is addressed.
                case DbDataQueryType.DeleteSimple:
                    aQuery = "DELETE FROM ";
                    aQuery += "`" + aDbDataQuery.DataTable + "`";
                    if (aDbDataQuery.IdFields.Count > 0)
                    {
                        aQuery += " WHERE ";
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.IdFields)
                        {
                            if (i > 0)
                                aQuery += " AND ";
                            if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                            {
                                string lFieldName = "";
                                if (lDbField.IsGlobal)
                                    lDbField.Name = "G";
                                aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                aQuery += "`" + lFieldName.ToUpper() + "`=";
                            }
                            else
                                aQuery += "`" + lDbField.Name.ToUpper() + "`=";
                            string lValue = null;
                            if (lDbField.Value != null)
                            {
                                lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            }
                            if (lValue == null || lValue.ToUpper() == "NULL")
                            {
                                aQuery += "''";
                            }
                            else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    break;
                // The INSERT columns and values come from the same Fields list in the same order.
                case DbDataQueryType.InsertSimple:
                    aQuery = "INSERT INTO ";
                    aQuery += "`" + aDbDataQuery.DataTable + "`";
                    aQuery += " (";

                    i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";

                        if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                        {
                            string lFieldName = "";
                            if (lDbField.IsGlobal)
                                lDbField.Name = "G";
                            aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                            aQuery += "`" + lFieldName.ToUpper() + "`";
                        }
                        else
                            aQuery += "`" + lDbField.Name.ToUpper() + "`";
                        i++;
                    }
                    aQuery += ") VALUES (";
                    if (aDbDataQuery.Fields.Count > 0)
                    {
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.Fields)
                        {
                            if (i > 0)
                                aQuery += ", ";

                            string lValue = null;
                            if (lDbField.Value != null)
                            {
                                lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            }
                            if (lValue == null || lValue.ToUpper() == "NULL")
                            {
                                aQuery += "''";
                            }
                            else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    aQuery += ")";
                    break;
                // Duplicate-row insert built from table metadata, as in the bracket builder but
                // with backticks.
                case DbDataQueryType.DuplicateSimple:
                    DataTable lColumnsTable = null;
                    DataTable lPrimaryKeysTable = null;
                    DataTable lColumnsToCopy = null;
                    if (!GetDbConnectionManager().OpenOleDbConnection_WithDataModule(aDbDataQuery.DataModule).HasTaskErrorsOrExceptions())
                    {
                        lColumnsTable = GetDbConnectionManager().GetTableColumnsDataTable(null, null, aDbDataQuery.DataTable);
                        lPrimaryKeysTable = GetDbConnectionManager().GetPrimaryKeysTable(aDbDataQuery.DataModule, "", aDbDataQuery.DataTable);
                    }
                    // Needs both metadata tables and at least one IdField; otherwise aQuery stays
                    // empty.
                    if (lColumnsTable != null & lPrimaryKeysTable != null & aDbDataQuery.IdFields.Count > 0)
                    {
                        lColumnsToCopy = lColumnsTable.Copy();
                        for (i = 0; i < lColumnsToCopy.Rows.Count; i++)
                        {
                            DataRow lColumnRow = lColumnsToCopy.Rows[i];
                            foreach (DataRow lPrimaryKeyRow in lPrimaryKeysTable.Rows)
                            {
                                if (lColumnRow[""].ToString().ToUpper().Equals(lPrimaryKeyRow[""].ToString().ToUpper()))
                                {
                                    // Removing at i and then stepping i back keeps the row that
                                    // shifts into index i from being skipped.
                                    lColumnsToCopy.Rows.RemoveAt(i);
                                    i--;
                                    break;
                                }
                            }
                        }
                        aQuery = "INSERT INTO ";
                        aQuery += "`" + aDbDataQuery.DataTable + "`";
                        aQuery += " (";
                        i = 0;
                        foreach (DataRow lColumnNameRow in lColumnsToCopy.Rows)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            aQuery += "`" + lColumnNameRow[""].ToString().ToUpper() + "`";
                            i++;
                        }
                        aQuery += "";
                        i = 0;
                        foreach (DataRow lColumnValueRow in lColumnsToCopy.Rows)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            // The nested-level column gets the current time stamp, and
                            // __IS_MODIFIED and LAST_UPDATE are handled apart from the plain
                            // column copy.
                            if (lColumnValueRow[""].ToString().ToUpper() == Level.LEVEL_FIELD_NAME_NESTED_LEVEL)
                            {
                                aQuery += "" + mApplicationManager.GetCurrentTimeStamp() + ""
                                    + lColumnValueRow[""].ToString().ToUpper() + "`";
                            }
                            else if (lColumnValueRow[""].ToString().ToUpper() == "__IS_MODIFIED")
                            {
                                aQuery += "";
                            }
                            else if (lColumnValueRow[""].ToString().ToUpper() == "LAST_UPDATE")
                            {
                                aQuery += "";
                            }
                            else
                            {
                                aQuery += "`" + lColumnValueRow[""].ToString().ToUpper() + "`";
                            }
                            i++;
                        }
                        aQuery += "" + aDbDataQuery.DataTable + "` ";
                        aQuery += " WHERE ";
                        i = 0;
                        // The source rows are chosen by equality on IdFields.
                        foreach (DbDataField lDbField in aDbDataQuery.IdFields)
                        {
                            if (i > 0)
                                aQuery += " AND ";
                            if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                            {
                                string lFieldName = "";
                                if (lDbField.IsGlobal)
                                    lDbField.Name = "G";
                                aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                aQuery += "`" + lFieldName.ToUpper() + "`=";
                            }
                            else
                                aQuery += "`" + lDbField.Name.ToUpper() + "`=";
                            string lValue = null;
                            if (lDbField.Value != null)
                            {
                                lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            }
                            if (lValue == null || lValue.ToUpper() == "NULL")
                            {
                                aQuery += "''";
                            }
                            else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Build a query for the MySql provider (private)
        /// </summary>
        /// <param name="aTaskLog"></param>
        /// <param name="aScriptInterpreter"></param>
        /// <param name="aDbDataQuery"></param>
        /// <param name="someVariables"></param>
        /// <param name="aQuery"></param>
        private void BuildQuery_MySql(TaskLog aTaskLog, ScriptInterpreter aScriptInterpreter, DbDataQueryAdvanced aDbDataQuery, Hashtable someVariables, out string aQuery)
        {
            // MySQL dialect of the advanced builder: WhereClause, GROUP BY and HAVING as in the
            // bracket version, backtick quoting, and LIMIT at the end.
            aQuery = "";

            switch (aDbDataQuery.Type)
            {
                case DbDataQueryType.SelectSimple:
                    aQuery = "SELECT ";
                    if (aDbDataQuery.IsDistinct == true)
                    {
                        aQuery += "DISTINCT ";
                    }
                    int i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        // A column reference is written as: optional database prefix, alias or
                        // table, then * or the name.
                        if (lDbField.Value == null)
                        {
                            if (lDbField.DataModule != null && lDbField.DataModule != "" && lDbField.DataModule != aDbDataQuery.DataModule)
                            {
                                string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                                if (lDatabaseName != "")
                                    aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                            }
                            if (lDbField.DataTableAlias != null & lDbField.DataTableAlias != "")
                            {
                                aQuery += "`" + lDbField.DataTableAlias.ToUpper() + "`.";
                            }
                            else if (lDbField.DataTable != null & lDbField.DataTable != "")
                            {
                                aQuery += "`" + lDbField.DataTable.ToUpper() + "`.";
                            }
                            if (lDbField.IsAll)
                            {
                                aQuery += "*";
                            }
                            else
                            {
                                if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                                {
                                    string lFieldName = "";
                                    if (lDbField.IsGlobal)
                                        lDbField.Name = "G";
                                    aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                    aQuery += "`" + lFieldName.ToUpper() + "`";
                                }
                                else
                                    aQuery += "`" + lDbField.Name.ToUpper() + "`";
                                if (lDbField.Alias != null & lDbField.Alias != "")
                                {
                                    aQuery += " AS `" + lDbField.Alias.ToUpper() + "`";
                                }
                            }
                        }
                        else
                        {
                            string lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            if (lDbField.Alias != null & lDbField.Alias != "")
                            {
                                aQuery += " AS `" + lDbField.Alias.ToUpper() + "`";
                            }
                        }
                        i++;
                    }
                    aQuery += " FROM ";
                    i = 0;
                    // FromClause must be non-null here as well, because it is iterated without a
                    // test.
                    foreach (DbDataQueryFromStatement lDbDataQueryFromStatement in aDbDataQuery.FromClause)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        foreach (DbDataQueryJointureStatement lDbDataQueryJointureStatement in lDbDataQueryFromStatement.JointureStatements)
                        {
                            switch (lDbDataQueryJointureStatement.Type)
                            {
                                case DbDataQueryJointureType.LeftOuterJointure:
                                    aQuery += " LEFT OUTER JOIN ";
                                    break;
                                case DbDataQueryJointureType.RightOuterJointure:
                                    aQuery += " RIGHT OUTER JOIN ";
                                    break;
                                case DbDataQueryJointureType.FullOuterJointure:
                                    aQuery += " FULL OUTER JOIN ";
                                    break;
                                case DbDataQueryJointureType.InnerJointure:
                                    aQuery += " INNER JOIN ";
                                    break;
                            }
                            if (lDbDataQueryJointureStatement.DataModule != null && lDbDataQueryJointureStatement.DataModule != "" && lDbDataQueryJointureStatement.DataModule != aDbDataQuery.DataModule)
                            {
                                string lDatabaseName = mApplicationManager.GetDatabaseName(lDbDataQueryJointureStatement.DataModule);
                                if (lDatabaseName != "")
                                    aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                            }
                            aQuery += "`" + lDbDataQueryJointureStatement.DataTable + "` ";
                            if (lDbDataQueryJointureStatement.DataTableAlias != null & lDbDataQueryJointureStatement.DataTableAlias != "")
                            {
                                aQuery += " AS `" + lDbDataQueryJointureStatement.DataTableAlias.ToUpper() + "`";
                            }
                            if (lDbDataQueryJointureStatement.Type != DbDataQueryJointureType.NoJointure)
                            {
                                aQuery += " ON ";
                                string lJointureCondition = lDbDataQueryJointureStatement.Condition.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                                aQuery += lJointureCondition;
                            }
                        }
                        //UNION SELECT
                        if (lDbDataQueryFromStatement.UnionStatement != null && lDbDataQueryFromStatement.UnionStatement.DataQuery != null)
                        {
                            switch (lDbDataQueryFromStatement.UnionStatement.Type)
                            {
                                case DbDataQueryUnionType.All:
                                    aQuery += " UNION ALL ";
                                    break;
                            }
                            string lUnionQuery = "";
                            aTaskLog.AddTaskResults(BuildQuery(lDbDataQueryFromStatement.UnionStatement.DataQuery, out lUnionQuery));
                            aQuery += "(" + lUnionQuery + ")";
                        }
                        i++;
                    }
                    // The WHERE text is appended exactly as evaluated.
                    if (aDbDataQuery.WhereClause != null)
                    {
                        aQuery += " WHERE ";
                        string lWhereClause = aDbDataQuery.WhereClause.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                        aQuery += lWhereClause;
                    }
                    // In GROUP BY a non-null Alias wins; otherwise the column is written with its
                    // table and, for another module, the database.
                    if (aDbDataQuery.GroupByClause != null)
                    {
                        aQuery += " GROUP BY ";
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.GroupByClause.Fields)
                        {
                            if (i > 0)
                                aQuery += ", ";

                            if (lDbField.Alias != null)
                                aQuery += "`" + lDbField.Alias.ToUpper() + "`";
                            else
                            {
                                if (lDbField.DataTable != null & lDbField.DataTable != "")
                                {
                                    if (lDbField.DataModule != null && lDbField.DataModule != "" && lDbField.DataModule != aDbDataQuery.DataModule)
                                    {
                                        string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                                        if (lDatabaseName != "")
                                            aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                                    }
                                    aQuery += "`" + lDbField.DataTable + "`.";
                                }
                                if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                                {
                                    string lFieldName = "";
                                    if (lDbField.IsGlobal)
                                        lDbField.Name = "G";
                                    aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                                    aQuery += "`" + lFieldName.ToUpper() + "`";
                                }
                                else
                                    aQuery += "`" + lDbField.Name.ToUpper() + "`";
                            }
                            i++;
                        }
                    }
                    // HAVING is appended as evaluated text after GROUP BY.
                    if (aDbDataQuery.HavingClause != null)
                    {
                        aQuery += " HAVING ";
                        string lHavingClause = aDbDataQuery.HavingClause.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                        aQuery += lHavingClause;
                    }
                    if (aDbDataQuery.OrderByStatements.Count > 0)
                    {
                        aQuery += " ORDER BY ";
                        i = 0;
                        foreach (DbDataQueryOrderByStatement lDbDataQueryOrderByClause in aDbDataQuery.OrderByStatements)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.RandomOrder)
                            {
                                aQuery += " RAND() ";
                            }
                            else
                            {
                                if (lDbDataQueryOrderByClause.Field.DataModule != null && lDbDataQueryOrderByClause.Field.DataModule != "" && lDbDataQueryOrderByClause.Field.DataModule != aDbDataQuery.DataModule)
                                {
                                    string lDatabaseName = mApplicationManager.GetDatabaseName(lDbDataQueryOrderByClause.Field.DataModule);
                                    if (lDatabaseName != "")
                                        aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                                }
                                if (lDbDataQueryOrderByClause.Field.DataTableAlias != null & lDbDataQueryOrderByClause.Field.DataTableAlias != "")
                                {
                                    aQuery += "`" + lDbDataQueryOrderByClause.Field.DataTableAlias.ToUpper() + "`.";
                                }
                                else if (lDbDataQueryOrderByClause.Field.DataTable != null & lDbDataQueryOrderByClause.Field.DataTable != "")
                                {
                                    aQuery += "`" + lDbDataQueryOrderByClause.Field.DataTable.ToUpper() + "`.";
                                }
                                if (lDbDataQueryOrderByClause.Field.Alias != null & lDbDataQueryOrderByClause.Field.Alias != "")
                                {
                                    aQuery += "`" + lDbDataQueryOrderByClause.Field.Alias.ToUpper() + "` ";
                                }
                                else if (lDbDataQueryOrderByClause.Field.IsNameAsScript | lDbDataQueryOrderByClause.Field.IsGlobal)
                                {
                                    string lFieldName = "";
                                    if (lDbDataQueryOrderByClause.Field.IsGlobal)
                                        lDbDataQueryOrderByClause.Field.Name = "G";
                                    aScriptInterpreter.Interpret(lDbDataQueryOrderByClause.Field.Name, ref lFieldName, someVariables);
                                    aQuery += "`" + lFieldName.ToUpper() + "`";
                                }
                                else
                                    aQuery += "`" + lDbDataQueryOrderByClause.Field.Name.ToUpper() + "`";
                                if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.Ascending)
                                {
                                    aQuery += " ASC";
                                }
                                else if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.Descending)
                                {
                                    aQuery += " DESC";
                                }
                            }
                            i++;
                        }
                    }
                    // LIMIT follows ORDER BY when Top is not -1.
                    if (aDbDataQuery.Top > -1)
                        aQuery += " LIMIT " + aDbDataQuery.Top.ToString();
                    break;
                case DbDataQueryType.UpdateSimple:
                    aQuery = "UPDATE ";
                    // The UPDATE target is prefixed with its module's database when that name is
                    // not empty.
                    string lUpdateDatabaseName = mApplicationManager.GetDatabaseName(aDbDataQuery.DataModule);
                    if (lUpdateDatabaseName != "")
                        aQuery += "`" + lUpdateDatabaseName.ToUpper() + "`.";
                    aQuery += "`" + aDbDataQuery.DataTable + "`";
                    aQuery += " SET ";
                    i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        if (lDbField.DataModule != null && lDbField.DataModule != "" && lDbField.DataModule != aDbDataQuery.DataModule)
                        {
                            string lDatabaseName = mApplicationManager.GetDatabaseName(lDbField.DataModule);
                            if (lDatabaseName != "")
                                aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                        }
                        // Only a null DataTable skips the table qualifier on a SET target.
                        if (lDbField.DataTable != null)
                        {
                            aQuery += "`" + lDbField.DataTable.ToUpper() + "`.";
                        }
                        if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                        {
                            string lFieldName = "";
                            if (lDbField.IsGlobal)
                                lDbField.Name = "G";
                            aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                            aQuery += "`" + lFieldName.ToUpper() + "`=";
                        }
                        else
                            aQuery += "`" + lDbField.Name.ToUpper() + "`=";

                        string lValue = null;
                        if (lDbField.Value != null)
                        {
                            lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                        }
                        if (lValue == null || lValue.ToUpper() == "NULL")
                        {
                            aQuery += "''";
                        }
                        else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                            | lDbField.ValueType == ObjectAttributeValueType.image
                            | lDbField.ValueType == ObjectAttributeValueType.text)
                        {
                            aQuery += lValue.Trim() == "" ? "''" : lValue;
                        }
                        else
                        {
                            aQuery += "'" + lValue.Replace("'", "''") + "'";
                        }
                        i++;
                    }
                    if (aDbDataQuery.FromClause != null && aDbDataQuery.FromClause.Count > 0)
                    {
                        aQuery += " FROM ";
                        i = 0;
                        foreach (DbDataQueryFromStatement lDbDataQueryFromStatement in aDbDataQuery.FromClause)
                        {
                            if (i > 0)
                                aQuery += ", ";

                            foreach (DbDataQueryJointureStatement lDbDataQueryJointureStatement in lDbDataQueryFromStatement.JointureStatements)
                            {
                                switch (lDbDataQueryJointureStatement.Type)
                                {
                                    case DbDataQueryJointureType.LeftOuterJointure:
                                        aQuery += " LEFT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.RightOuterJointure:
                                        aQuery += " RIGHT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.FullOuterJointure:
                                        aQuery += " FULL OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.InnerJointure:
                                        aQuery += " INNER JOIN ";
                                        break;
                                }
                                if (lDbDataQueryJointureStatement.DataModule != null && lDbDataQueryJointureStatement.DataModule != "" && lDbDataQueryJointureStatement.DataModule != aDbDataQuery.DataModule)
                                {
                                    string lDatabaseName = mApplicationManager.GetDatabaseName(lDbDataQueryJointureStatement.DataModule);
                                    if (lDatabaseName != "")
                                        aQuery += "`" + lDatabaseName.ToUpper() + "`.";
                                }
                                aQuery += "`" + lDbDataQueryJointureStatement.DataTable + "` ";
                                if (lDbDataQueryJointureStatement.DataTableAlias != null & lDbDataQueryJointureStatement.DataTableAlias != "")
                                {
                                    aQuery += " AS `" + lDbDataQueryJointureStatement.DataTableAlias.ToUpper() + "`";
                                }
                                if (lDbDataQueryJointureStatement.Type != DbDataQueryJointureType.NoJointure)
                                {
                                    aQuery += " ON ";
                                    string lJointureCondition = lDbDataQueryJointureStatement.Condition.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                        ref aTaskLog, someVariables);
                                    aQuery += lJointureCondition;
                                }
                            }

                            //UNION SELECT
                            if (lDbDataQueryFromStatement.UnionStatement != null && lDbDataQueryFromStatement.UnionStatement.DataQuery != null)
                            {
                                switch (lDbDataQueryFromStatement.UnionStatement.Type)
                                {
                                    case DbDataQueryUnionType.All:
                                        aQuery += " UNION ALL ";
                                        break;
                                }
                                string lUnionQuery = "";
                                aTaskLog.AddTaskResults(BuildQuery(lDbDataQueryFromStatement.UnionStatement.DataQuery, out lUnionQuery));
                                aQuery += "(" + lUnionQuery + ")";
                            }

                            i++;
                        }
                    }
                    if (aDbDataQuery.WhereClause != null)
                    {
                        aQuery += " WHERE ";
                        string lWhereClause = aDbDataQuery.WhereClause.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                        aQuery += lWhereClause;
                    }
                    break;
                case DbDataQueryType.DeleteSimple:
                    aQuery = "DELETE FROM ";
                    // DELETE is prefixed with the module's database when that name is not empty,
                    // and WHERE comes from the expression.
                    string lDeleteDatabaseName = mApplicationManager.GetDatabaseName(aDbDataQuery.DataModule);
                    if (lDeleteDatabaseName != "")
                        aQuery += "`" + lDeleteDatabaseName.ToUpper() + "`.";
                    aQuery += "`" + aDbDataQuery.DataTable + "`";
                    if (aDbDataQuery.WhereClause != null)
                    {
                        aQuery += " WHERE ";
                        string lWhereClause = aDbDataQuery.WhereClause.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                        aQuery += lWhereClause;
                    }
                    break;
                case DbDataQueryType.InsertSimple:
                    aQuery = "INSERT INTO ";
                    // INSERT is prefixed with the module's database; columns and values come from
                    // Fields in the same order.
                    string lInsertDatabaseName = mApplicationManager.GetDatabaseName(aDbDataQuery.DataModule);
                    if (lInsertDatabaseName != "")
                        aQuery += "`" + lInsertDatabaseName.ToUpper() + "`.";
                    aQuery += "`" + aDbDataQuery.DataTable + "`";
                    aQuery += " (";

                    i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";

                        if (lDbField.IsNameAsScript | lDbField.IsGlobal)
                        {
                            string lFieldName = "";
                            if (lDbField.IsGlobal)
                                lDbField.Name = "G";
                            aScriptInterpreter.Interpret(lDbField.Name, ref lFieldName, someVariables);
                            aQuery += "`" + lFieldName.ToUpper() + "`";
                        }
                        else
                            aQuery += "`" + lDbField.Name.ToUpper() + "`";
                        i++;
                    }
                    aQuery += ") VALUES (";
                    if (aDbDataQuery.Fields.Count > 0)
                    {
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.Fields)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            string lValue = null;
                            if (lDbField.Value != null)
                            {
                                lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            }
                            if (lValue == null || lValue.ToUpper() == "NULL")
                            {
                                aQuery += "''";
                            }
                            else if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue.Trim() == "" ? "''" : lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    aQuery += ")";
                    break;
            }
        }

        /// <summary>
        /// Build a query for the Xml provider (private)
        /// </summary>
        /// <param name="aTaskLog"></param>
        /// <param name="aScriptInterpreter"></param>
        /// <param name="aDbDataQuery"></param>
        /// <param name="someVariables"></param>
        /// <param name="aQuery"></param>
        private void BuildQuery_Xml(TaskLog aTaskLog, ScriptInterpreter aScriptInterpreter, DbDataQuerySimple aDbDataQuery, Hashtable someVariables, out string aQuery)
        {
            // Xml form of the simple builder. No database names are resolved: the module itself,
            // upper-cased, is written before the table and field, separated by '|', and no
            // brackets or backticks are used.
            aQuery = "";

            switch (aDbDataQuery.Type)
            {
                case DbDataQueryType.SelectSimple:
                    // This variant writes neither DISTINCT nor a row limit.
                    aQuery = "SELECT ";
                    int i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        // A star selection is written bare, without a module or table.
                        if (lDbField.IsAll)
                        {
                            aQuery += "*";
                        }
                        else
                        {
                            // The field's own module is used, falling back to the query's. One of
                            // them must be non-null for ToUpper.
                            string lDatabaseName;
                            if (lDbField.DataModule != null)
                                lDatabaseName = lDbField.DataModule;
                            else
                                lDatabaseName = aDbDataQuery.DataModule;
                            aQuery += "" + lDatabaseName.ToUpper() + "|";
                            // The table is included only when it is non-empty, and the field name
                            // is upper-cased.
                            if (lDbField.DataTable != null & lDbField.DataTable != "")
                            {
                                aQuery += "" + lDbField.DataTable + "|" ;
                            }
                            aQuery += "" + lDbField.Name.ToUpper() + "";
                            if (lDbField.Alias != null & lDbField.Alias != "")
                            {
                                aQuery += "" + lDbField.Alias.ToUpper() + "";
                            }
                        }
                        i++;
                    }
                    aQuery += " FROM ";

                    //WITHOUT JOINTURES
                    if (aDbDataQuery.FromClause == null || aDbDataQuery.FromClause.Count == 0)
                    {
                        // With no FROM entries, only the table name is written.
                        aQuery += "" + aDbDataQuery.DataTable + "";
                    }
                    else
                    {
                        i = 0;
                        foreach (DbDataQueryFromStatement lDbDataQueryFromStatement in aDbDataQuery.FromClause)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            foreach (DbDataQueryJointureStatement lDbDataQueryJointureStatement in lDbDataQueryFromStatement.JointureStatements)
                            {
                                switch (lDbDataQueryJointureStatement.Type)
                                {
                                    case DbDataQueryJointureType.LeftOuterJointure:
                                        aQuery += " LEFT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.RightOuterJointure:
                                        aQuery += " RIGHT OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.FullOuterJointure:
                                        aQuery += " FULL OUTER JOIN ";
                                        break;
                                    case DbDataQueryJointureType.InnerJointure:
                                        aQuery += " INNER JOIN ";
                                        break;
                                }
                                // A join statement also falls back to the query's module, and the
                                // upper-cased module is followed by '|' and the table.
                                string lDatabaseName = "";
                                if (lDbDataQueryJointureStatement.DataModule != null)
                                    lDatabaseName = lDbDataQueryJointureStatement.DataModule;
                                else
                                    lDatabaseName = aDbDataQuery.DataModule;
                                aQuery += "" + lDatabaseName.ToUpper() + "|";
                                aQuery += "" + lDbDataQueryJointureStatement.DataTable + "&";
                                if (lDbDataQueryJointureStatement.DataTableAlias != null & lDbDataQueryJointureStatement.DataTableAlias != "")
                                {
                                    aQuery += "" + lDbDataQueryJointureStatement.DataTableAlias.ToUpper() + "";
                                }
                                // Join conditions are evaluated and appended after ON, as in the
                                // other builders.
                                if (lDbDataQueryJointureStatement.Type != DbDataQueryJointureType.NoJointure)
                                {
                                    aQuery += " ON ";
                                    string lJointureCondition = lDbDataQueryJointureStatement.Condition.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                        ref aTaskLog, someVariables);
                                    aQuery += lJointureCondition;
                                }
                            }
                            //UNION SELECT
                            if (lDbDataQueryFromStatement.UnionStatement != null && lDbDataQueryFromStatement.UnionStatement.DataQuery != null)
                            {
                                switch (lDbDataQueryFromStatement.UnionStatement.Type)
                                {
                                    case DbDataQueryUnionType.All:
                                        aQuery += " UNION ALL ";
                                        break;
                                }
                                string lUnionQuery = "";
                                // Union sub-queries go through the public BuildQuery with their
                                // own module's provider.
                                aTaskLog.AddTaskResults(BuildQuery(lDbDataQueryFromStatement.UnionStatement.DataQuery, out lUnionQuery));
                                aQuery += "(" + lUnionQuery + ")";
                            }
                            i++;
                        }
                    }
                    // WHERE tests reference columns as module, table and upper-cased name in the
                    // same way as the select list.
                    if (aDbDataQuery.IdFields.Count > 0)
                    {
                        aQuery += " WHERE ";
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.IdFields)
                        {
                            if (i > 0)
                                aQuery += " AND ";
                            string lDatabaseName;
                            if (lDbField.DataModule != null)
                                lDatabaseName = lDbField.DataModule;
                            else
                                lDatabaseName = aDbDataQuery.DataModule;
                            aQuery += "" + lDatabaseName.ToUpper() + "|";
                            if (lDbField.DataTable != null && lDbField.DataTable != "")
                            {
                                aQuery += "" + lDbField.DataTable + "|";
                            }
                            aQuery += "" + lDbField.Name.ToUpper() + "";
                            // Every IdField needs a Value, because GetValue is called without the
                            // null test the other builders make. Typed values are written as
                            // evaluated, even when blank.
                            string lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    if (aDbDataQuery.OrderByStatements.Count > 0)
                    {
                        aQuery += " ORDER BY ";
                        i = 0;
                        foreach (DbDataQueryOrderByStatement lDbDataQueryOrderByClause in aDbDataQuery.OrderByStatements)
                        {
                            if (i > 0)
                                aQuery += ", ";

                            // RandomOrder writes no ordering term in this form.
                            if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.RandomOrder)
                            {
                                aQuery += "";
                            }
                            else
                            {
                                // An alias is preferred over the name, and both are upper-cased.
                                if (lDbDataQueryOrderByClause.Field.Alias != null & lDbDataQueryOrderByClause.Field.Alias != "")
                                {
                                    aQuery += "" + lDbDataQueryOrderByClause.Field.Alias.ToUpper() + "&";
                                }
                                else
                                    aQuery += "" + lDbDataQueryOrderByClause.Field.Name.ToUpper() + "&";
                                if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.Ascending)
                                {
                                    aQuery += " ASC";
                                }
                                else if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.Descending)
                                {
                                    aQuery += " DESC";
                                }
                            }
                            i++;
                        }
                    }
                    break;
                case DbDataQueryType.UpdateSimple:
                    // UPDATE writes only the table name. SET and WHERE name fields without a
                    // module or table.
                    aQuery = "UPDATE ";
                    aQuery += "" + aDbDataQuery.DataTable + "";
                    aQuery += " SET ";
                    i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        aQuery += "" + lDbField.Name.ToUpper() + "";
                        // Every SET field needs a Value, because GetValue is called directly.
                        string lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                        if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                            | lDbField.ValueType == ObjectAttributeValueType.image
                            | lDbField.ValueType == ObjectAttributeValueType.text)
                        {
                            aQuery += lValue;
                        }
                        else
                        {
                            aQuery += "'" + lValue.Replace("'", "''") + "'";
                        }
                        i++;
                    }
                    if (aDbDataQuery.IdFields.Count > 0)
                    {
                        aQuery += " WHERE ";
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.IdFields)
                        {
                            if (i > 0)
                                aQuery += " AND ";
                            aQuery += "" + lDbField.Name.ToUpper() + "";
                            string lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    break;
                case DbDataQueryType.DeleteSimple:
                    // DELETE with WHERE tests from IdFields, each of which needs a Value.
                    aQuery = "DELETE FROM ";
                    aQuery += "" + aDbDataQuery.DataTable + "";
                    if (aDbDataQuery.IdFields.Count > 0)
                    {
                        aQuery += " WHERE ";
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.IdFields)
                        {
                            if (i > 0)
                                aQuery += " AND ";
                            aQuery += "" + lDbField.Name.ToUpper() + "";
                            string lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    break;
                case DbDataQueryType.InsertSimple:
                    // INSERT column names and values come from Fields in the same order; every
                    // field needs a Value.
                    aQuery = "INSERT INTO ";
                    aQuery += "" + aDbDataQuery.DataTable + "";
                    aQuery += " (";

                    i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        aQuery += "" + lDbField.Name.ToUpper() + "";
                        i++;
                    }
                    aQuery += ") VALUES (";
                    if (aDbDataQuery.Fields.Count > 0)
                    {
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.Fields)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            string lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    aQuery += ")";
                    break;
                // Duplicate-row insert from table metadata, written in the xml form.
                case DbDataQueryType.DuplicateSimple:
                    DataTable lColumnsTable = null;
                    DataTable lPrimaryKeysTable = null;
                    DataTable lColumnsToCopy = null;
                    if (!GetDbConnectionManager().OpenOleDbConnection_WithDataModule(aDbDataQuery.DataModule).HasTaskErrorsOrExceptions())
                    {
                        lColumnsTable = GetDbConnectionManager().GetTableColumnsDataTable(null, null, aDbDataQuery.DataTable);
                        lPrimaryKeysTable = GetDbConnectionManager().GetPrimaryKeysTable(aDbDataQuery.DataModule, "", aDbDataQuery.DataTable);
                    }
                    if (lColumnsTable != null & lPrimaryKeysTable != null & aDbDataQuery.IdFields.Count > 0)
                    {
                        lColumnsToCopy = lColumnsTable.Copy();
                        for (i = 0; i < lColumnsToCopy.Rows.Count; i++)
                        {
                            DataRow lColumnRow = lColumnsToCopy.Rows[i];
                            foreach (DataRow lPrimaryKeyRow in lPrimaryKeysTable.Rows)
                            {
                                if (lColumnRow[""].ToString().ToUpper().Equals(lPrimaryKeyRow[""].ToString().ToUpper()))
                                {
                                    // The same removal-with-step-back loop as in the other
                                    // dialects.
                                    lColumnsToCopy.Rows.RemoveAt(i);
                                    i--;
                                    break;
                                }
                            }
                        }
                        aQuery = "INSERT INTO ";
                        aQuery += "" + aDbDataQuery.DataTable + "";
                        aQuery += " (";
                        i = 0;
                        foreach (DataRow lColumnNameRow in lColumnsToCopy.Rows)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            aQuery += "" + lColumnNameRow[""].ToString().ToUpper() + "";
                            i++;
                        }
                        aQuery += "";
                        i = 0;
                        foreach (DataRow lColumnValueRow in lColumnsToCopy.Rows)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            // The nested-level column gets the current time stamp instead of a
                            // copied value.
                            if (lColumnValueRow[""].ToString().ToUpper() == Level.LEVEL_FIELD_NAME_NESTED_LEVEL)
                            {
                                aQuery += "" + mApplicationManager.GetCurrentTimeStamp() + ""
                                    + lColumnValueRow[""].ToString().ToUpper() + "";
                            }
                            else if (lColumnValueRow[""].ToString().ToUpper() == "__IS_MODIFIED")
                            {
                                aQuery += "";
                            }
                            else if (lColumnValueRow[""].ToString().ToUpper() == "LAST_UPDATE")
                            {
                                aQuery += "";
                            }
                            else
                            {
                                aQuery += "" + lColumnValueRow[""].ToString().ToUpper() + "";
                            }
                            i++;
                        }
                        aQuery += "" + aDbDataQuery.DataTable + "&";
                        aQuery += " WHERE ";
                        i = 0;
                        // The source rows are chosen by equality on IdFields, each of which needs
                        // a Value.
                        foreach (DbDataField lDbField in aDbDataQuery.IdFields)
                        {
                            if (i > 0)
                                aQuery += " AND ";
                            aQuery += "" + lDbField.Name.ToUpper() + "";
                            string lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Build a query for the Xml provider (private)
        /// </summary>
        /// <param name="aTaskLog"></param>
        /// <param name="aScriptInterpreter"></param>
        /// <param name="aDbDataQuery"></param>
        /// <param name="someVariables"></param>
        /// <param name="aQuery"></param>
        private void BuildQuery_Xml(TaskLog aTaskLog, ScriptInterpreter aScriptInterpreter, DbDataQueryAdvanced aDbDataQuery, Hashtable someVariables, out string aQuery)
        {
            // Xml form of the advanced builder. It writes DISTINCT and TOP like the bracket form,
            // uses module and table prefixes separated by '|', and reads WhereClause,
            // GroupByClause and HavingClause.
            aQuery = "";

            switch (aDbDataQuery.Type)
            {
                case DbDataQueryType.SelectSimple:
                    aQuery = "SELECT ";
                    if (aDbDataQuery.IsDistinct == true)
                    {
                        aQuery += "DISTINCT ";
                    }
                    if (aDbDataQuery.Top > -1)
                        aQuery += "TOP " + aDbDataQuery.Top.ToString() + " ";
                    int i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        // A column reference always starts with the field's module or the query's
                        // module, upper-cased.
                        if (lDbField.Value == null)
                        {
                            string lDatabaseName;
                            if (lDbField.DataModule != null)
                                lDatabaseName = lDbField.DataModule;
                            else
                                lDatabaseName = aDbDataQuery.DataModule;
                            aQuery += "" + lDatabaseName.ToUpper() + "|";
                            if (lDbField.DataTableAlias != null & lDbField.DataTableAlias != "")
                            {
                                aQuery += "" + lDbField.DataTableAlias.ToUpper() + "|";
                            }
                            else if (lDbField.DataTable != null & lDbField.DataTable != "")
                            {
                                aQuery += "" + lDbField.DataTable.ToUpper() + "|";
                            }
                            // IsAll writes * after the module and table prefix.
                            if (lDbField.IsAll)
                            {
                                aQuery += "*";
                            }
                            else
                            {
                                aQuery += "" + lDbField.Name.ToUpper() + "";
                                if (lDbField.Alias != null & lDbField.Alias != "")
                                {
                                    aQuery += "" + lDbField.Alias.ToUpper() + "";
                                }
                            }
                        }
                        else
                        {
                            // Typed computed values are written as evaluated, blank ones included;
                            // other values are quoted with inner quotes doubled.
                            string lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                            if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            if (lDbField.Alias != null & lDbField.Alias != "")
                            {
                                aQuery += "" + lDbField.Alias.ToUpper() + "";
                            }
                        }
                        i++;
                    }
                    aQuery += " FROM ";
                    i = 0;
                    // FromClause must be non-null, because it is iterated without a test.
                    foreach (DbDataQueryFromStatement lDbDataQueryFromStatement in aDbDataQuery.FromClause)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        foreach (DbDataQueryJointureStatement lDbDataQueryJointureStatement in lDbDataQueryFromStatement.JointureStatements)
                        {
                            switch (lDbDataQueryJointureStatement.Type)
                            {
                                case DbDataQueryJointureType.LeftOuterJointure:
                                    aQuery += " LEFT OUTER JOIN ";
                                    break;
                                case DbDataQueryJointureType.RightOuterJointure:
                                    aQuery += " RIGHT OUTER JOIN ";
                                    break;
                                case DbDataQueryJointureType.FullOuterJointure:
                                    aQuery += " FULL OUTER JOIN ";
                                    break;
                                case DbDataQueryJointureType.InnerJointure:
                                    aQuery += " INNER JOIN ";
                                    break;
                            }
                            // A join target falls back to the query's module.
                            string lDatabaseName = "";
                            if (lDbDataQueryJointureStatement.DataModule != null)
                                lDatabaseName = lDbDataQueryJointureStatement.DataModule;
                            else
                                lDatabaseName = aDbDataQuery.DataModule;
                            aQuery += "" + lDatabaseName.ToUpper() + "|";
                            
                            aQuery += "" + lDbDataQueryJointureStatement.DataTable + "&";
                            if (lDbDataQueryJointureStatement.DataTableAlias != null & lDbDataQueryJointureStatement.DataTableAlias != "")
                            {
                                aQuery += "" + lDbDataQueryJointureStatement.DataTableAlias.ToUpper() + "";
                            }
                            if (lDbDataQueryJointureStatement.Type != DbDataQueryJointureType.NoJointure)
                            {
                                aQuery += " ON ";
                                string lJointureCondition = lDbDataQueryJointureStatement.Condition.GetValue(DataExpressionKind.String,aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                                aQuery += lJointureCondition;
                            }
                        }
                        //UNION SELECT
                        if (lDbDataQueryFromStatement.UnionStatement != null && lDbDataQueryFromStatement.UnionStatement.DataQuery != null)
                        {
                            switch (lDbDataQueryFromStatement.UnionStatement.Type)
                            {
                                case DbDataQueryUnionType.All:
                                    aQuery += " UNION ALL ";
                                    break;
                            }
                            string lUnionQuery = "";
                            // Union sub-queries are built through the public BuildQuery.
                            aTaskLog.AddTaskResults(BuildQuery(lDbDataQueryFromStatement.UnionStatement.DataQuery,out lUnionQuery));
                            aQuery += "(" + lUnionQuery + ")";
                        }
                        i++;
                    }
                    // WHERE is appended as evaluated text.
                    if (aDbDataQuery.WhereClause != null)
                    {
                        aQuery += " WHERE ";
                        string lWhereClause = aDbDataQuery.WhereClause.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                        aQuery += lWhereClause;
                    }
                    // In GROUP BY, table-qualified entries carry the module prefix.
                    if (aDbDataQuery.GroupByClause != null)
                    {
                        aQuery += " GROUP BY ";
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.GroupByClause.Fields)
                        {
                            if (i > 0)
                                aQuery += ", ";

                            if (lDbField.Alias != null)
                                aQuery += "" + lDbField.Alias.ToUpper() + "";
                            else
                            {
                                if (lDbField.DataTable != null && lDbField.DataTable != "")
                                {
                                    string lDatabaseName;
                                    if (lDbField.DataModule != null)
                                        lDatabaseName = lDbField.DataModule;
                                    else
                                        lDatabaseName = aDbDataQuery.DataModule;
                                    aQuery += "" + lDatabaseName.ToUpper() + "|";
                                    aQuery += "" + lDbField.DataTable + "|";
                                }
                                // The field name keeps its letter case here, unlike in the select
                                // and order lists.
                                aQuery += "" + lDbField.Name + "&";
                            }
                            i++;
                        }
                    }
                    if (aDbDataQuery.HavingClause != null)
                    {
                        aQuery += " HAVING ";
                        string lHavingClause = aDbDataQuery.HavingClause.GetValue(DataExpressionKind.String, aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                        aQuery += lHavingClause;
                    }
                    if (aDbDataQuery.OrderByStatements.Count > 0)
                    {
                        aQuery += " ORDER BY ";
                        i = 0;
                        foreach (DbDataQueryOrderByStatement lDbDataQueryOrderByClause in aDbDataQuery.OrderByStatements)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            // RandomOrder writes nothing in this form.
                            if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.RandomOrder)
                            {
                                aQuery += "";
                            }
                            else
                            {
                                // An order term carries the module, then the alias or table, then
                                // the alias or name.
                                string lDatabaseName;
                                if (lDbDataQueryOrderByClause.Field.DataModule != null)
                                    lDatabaseName = lDbDataQueryOrderByClause.Field.DataModule;
                                else
                                    lDatabaseName = aDbDataQuery.DataModule;
                                aQuery += "" + lDatabaseName.ToUpper() + "|";
                                if (lDbDataQueryOrderByClause.Field.DataTableAlias != null & lDbDataQueryOrderByClause.Field.DataTableAlias != "")
                                {
                                    aQuery += "" + lDbDataQueryOrderByClause.Field.DataTableAlias.ToUpper() + "|";
                                }
                                else if (lDbDataQueryOrderByClause.Field.DataTable != null & lDbDataQueryOrderByClause.Field.DataTable != "")
                                {
                                    aQuery += "" + lDbDataQueryOrderByClause.Field.DataTable.ToUpper() + "|";
                                }
                                if (lDbDataQueryOrderByClause.Field.Alias != null & lDbDataQueryOrderByClause.Field.Alias != "")
                                {
                                    aQuery += "" + lDbDataQueryOrderByClause.Field.Alias.ToUpper() + "&";
                                }
                                else
                                    aQuery += "" + lDbDataQueryOrderByClause.Field.Name.ToUpper() + "&";
                                if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.Ascending)
                                {
                                    aQuery += " ASC";
                                }
                                else if (lDbDataQueryOrderByClause.Sorting == DbDataQuerySortingOrder.Descending)
                                {
                                    aQuery += " DESC";
                                }
                            }
                            i++;
                        }
                    }
                    break;
                case DbDataQueryType.UpdateSimple:
                    aQuery = "UPDATE ";
                    // UPDATE writes the query's module, upper-cased, before the table, so
                    // DataModule must be non-null.
                    string lUpdateDatabaseName = aDbDataQuery.DataModule;
                    aQuery += "" + lUpdateDatabaseName.ToUpper() + "|";
                    aQuery += "" + aDbDataQuery.DataTable + "";
                    aQuery += " SET ";
                    i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        // Each SET target names its module, table and field, so DataTable must be
                        // non-null and every field needs a Value.
                        string lDatabaseName;
                        if (lDbField.DataModule != null)
                            lDatabaseName = lDbField.DataModule;
                        else
                            lDatabaseName = aDbDataQuery.DataModule;
                        aQuery += "" + lDatabaseName.ToUpper() + "|";
                        aQuery += "" + lDbField.DataTable.ToUpper() + "|";
                        aQuery += "" + lDbField.Name.ToUpper() + "";
                        string lValue = lDbField.Value.GetValue(DataExpressionKind.String, aScriptInterpreter, ref aTaskLog, someVariables);
                        if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                            | lDbField.ValueType == ObjectAttributeValueType.image
                            | lDbField.ValueType == ObjectAttributeValueType.text)
                        {
                            aQuery += lValue;
                        }
                        else
                        {
                            aQuery += "'" + lValue.Replace("'", "''") + "'";
                        }
                        i++;
                    }
                    // WHERE comes from the evaluated expression.
                    if (aDbDataQuery.WhereClause != null)
                    {
                        aQuery += " WHERE ";
                        string lWhereClause = aDbDataQuery.WhereClause.GetValue(DataExpressionKind.String,aScriptInterpreter, 
                                    ref aTaskLog, someVariables);
                        aQuery += lWhereClause;
                    }
                    break;
                case DbDataQueryType.DeleteSimple:
                    aQuery = "DELETE FROM ";
                    // DELETE writes the query's module before the table, so DataModule must be
                    // non-null.
                    string lDeleteDatabaseName = aDbDataQuery.DataModule;
                    aQuery += "" + lDeleteDatabaseName.ToUpper() + "|";
                    aQuery += "" + aDbDataQuery.DataTable + "";
                    if (aDbDataQuery.WhereClause != null)
                    {
                        aQuery += " WHERE ";
                        string lWhereClause = aDbDataQuery.WhereClause.GetValue(DataExpressionKind.String,aScriptInterpreter,
                                    ref aTaskLog, someVariables);
                        aQuery += lWhereClause;
                    }
                    break;
                case DbDataQueryType.InsertSimple:
                    aQuery = "INSERT INTO ";
                    // INSERT writes the query's module before the table; every field needs a
                    // Value.
                    string lInsertDatabaseName = aDbDataQuery.DataModule;
                    aQuery += "" + lInsertDatabaseName.ToUpper() + "|";
                    aQuery += "" + aDbDataQuery.DataTable + "";
                    aQuery += " (";

                    i = 0;
                    foreach (DbDataField lDbField in aDbDataQuery.Fields)
                    {
                        if (i > 0)
                            aQuery += ", ";
                        aQuery += "" + lDbField.Name.ToUpper() + "";
                        i++;
                    }
                    aQuery += ") VALUES (";
                    if (aDbDataQuery.Fields.Count > 0)
                    {
                        i = 0;
                        foreach (DbDataField lDbField in aDbDataQuery.Fields)
                        {
                            if (i > 0)
                                aQuery += ", ";
                            string lValue = lDbField.Value.GetValue(DataExpressionKind.String,aScriptInterpreter, ref aTaskLog, someVariables);
                            if (lDbField.ValueType == ObjectAttributeValueType.dateTime
                                | lDbField.ValueType == ObjectAttributeValueType.image
                                | lDbField.ValueType == ObjectAttributeValueType.text)
                            {
                                aQuery += lValue;
                            }
                            else
                            {
                                aQuery += "'" + lValue.Replace("'", "''") + "'";
                            }
                            i++;
                        }
                    }
                    aQuery += ")";
                    break;
            }
        }
        #endregion
    }
}
