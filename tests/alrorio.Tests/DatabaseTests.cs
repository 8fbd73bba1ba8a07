/*
 * Runs DbConnectionManager against a MariaDB/MySQL database reached through OLE DB. Each test
 * makes its own uniquely named tables with helpers that bypass the manager: OLE DB runs the DDL
 * and the raw reads, and MySqlConnector runs the inserts with parameters. Each table name goes
 * into myTables, and Dispose drops those tables after the test. The manager is reached through an
 * ApplicationManager that registers the data module. Queries are built as DbDataQuerySimple
 * objects, and results are checked through the returned TaskLog and the rows read back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using alrorio.application;
using alrorio.database;
using alrorio.session;
using draretra.data.database;
using draretra.data.objects;
using draretra.system.script;
using draretra.system.tracking;
using MySqlConnector;
using Xunit;

namespace alrorio.Tests
{
    /// <summary>
    /// Jobs B1-B4: connections, queries, schema and XML of DbConnectionManager on MariaDB.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        #region Helpers

        /// <summary>
        /// Queries set this name as their DataModule, which is how the manager finds the connection
        /// string registered under it.
        /// </summary>
        internal const string DataModule = "ENTERPRISE_DB";

        /// <summary>
        /// The environment variable, when set, replaces the local default. MySql() parses this same
        /// string, so it must contain the Data Source, Port, Initial Catalog, User ID and Password
        /// keys.
        /// </summary>
        internal static readonly string ConnectionString = Environment.GetEnvironmentVariable("ENTERPRISE_TEST_OLEDB")
            ?? "Provider=MSDASQL;Data Source=127.0.0.1;Port=3306;Initial Catalog=enterprise_test;User ID=enterprise;Password=enterprise";

        /// <summary>
        /// xUnit creates a new instance of the class for each test, so this list only holds the
        /// tables of the current test.
        /// </summary>
        private readonly List<string> myTables = new List<string>();

        /// <summary>An application manager on a temp folder that knows the data module DataModule.</summary>
        internal static ApplicationManager NewApplicationManager(string aConnectionString)
        {
            // Each call gets a fresh temp folder, so application managers never share files.
            string lFolder = Path.Combine(Path.GetTempPath(), "db_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lFolder);
            ApplicationManager lManager = new ApplicationManager(new List<ApplicationManager.ApplicationLoadingMode>(), lFolder, ApplicationManager.RuntimeMode.Normal);
            DataModuleInstance lModule = new DataModuleInstance(DataModule);
            // The module gets only an OleDb connection string, which is the kind
            // OpenOleDbConnection_WithDataModule is shown resolving.
            lModule.AddConnectionString(DataModuleInstance.ConnectionStringKind.OleDb, aConnectionString);
            lManager.AddDataModuleInstance(lModule);
            return lManager;
        }

        /// <summary>A connection manager of a new application manager, opened on DataModule.</summary>
        internal static DbConnectionManager Open()
        {
            DbConnectionManager lManager = new DbConnectionManager(NewApplicationManager(ConnectionString));
            Assert.False(lManager.OpenOleDbConnection_WithDataModule(DataModule).HasTaskErrorsOrExceptions());
            return lManager;
        }

        /// <summary>Creates a uniquely named table with the rows given as values, passed as parameters; aTables gets its name.</summary>
        internal static string NewTable(List<string> aTables, string aColumns, params object[][] someRows)
        {
            // The name is "t_" followed by the first 12 hex characters of a GUID, for example
            // "t_3f2a9c1b0d4e". It is added to the list before CREATE runs, so Dispose still drops
            // the table if the create or an insert fails.
            string lTable = "t_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            aTables.Add(lTable);
            Rows("CREATE TABLE `" + lTable + "` (" + aColumns + ")");
            using (MySqlConnection lConnection = MySql())
            {
                foreach (object[] tRow in someRows)
                {
                    // Each value gets one placeholder: a row {1, "one"} becomes "VALUES (@p0,
                    // @p1)". Text such as "Tom & <Jerry>" and nulls therefore reach the server as
                    // parameter values and not as SQL text.
                    MySqlCommand lInsert = new MySqlCommand("INSERT INTO `" + lTable + "` VALUES (" + string.Join(", ", tRow.Select((v, i) => "@p" + i)) + ")", lConnection);
                    for (int i = 0; i < tRow.Length; i++)
                    {
                        lInsert.Parameters.AddWithValue("@p" + i, tRow[i]);
                    }
                    lInsert.ExecuteNonQuery();
                }
            }
            return lTable;
        }

        /// <summary>An open MySqlConnector connection to the test database, for SQL with parameters.</summary>
        internal static MySqlConnection MySql()
        {
            // DbConnectionStringBuilder splits the OLE DB string into keys that ignore case, and
            // the values are copied into MySqlConnector's Server/Port/Database form. A missing key
            // makes the indexer throw.
            DbConnectionStringBuilder lOleDb = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            MySqlConnection lConnection = new MySqlConnection("Server=" + lOleDb["Data Source"] + ";Port=" + lOleDb["Port"] + ";Database=" + lOleDb["Initial Catalog"] + ";User ID=" + lOleDb["User ID"] + ";Password=" + lOleDb["Password"]);
            // The caller owns the open connection; NewTable disposes it through its using block.
            lConnection.Open();
            return lConnection;
        }

        /// <summary>Runs SQL on its own connection and gives the rows it reads.</summary>
        internal static DataTable Rows(string aSql)
        {
            // A separate connection for each call keeps helper SQL away from the manager's
            // connection and any reader left open on it.
            OleDbConnection lConnection = new OleDbConnection(ConnectionString);
            lConnection.Open();
            OleDbCommand lCommand = lConnection.CreateCommand();
            lCommand.CommandText = aSql;
            DataTable lRows = new DataTable();
            // Fill also accepts statements that return no rows, such as CREATE or DROP, and leaves
            // the table empty.
            new OleDbDataAdapter(lCommand).Fill(lRows);
            lConnection.Close();
            return lRows;
        }

        /// <summary>The rows of a table as "v1|v2|..." lines.</summary>
        internal static string[] Lines(DataTable aTable)
        {
            // A row (1, "one") becomes "1|one"; a DBNull value turns into an empty field.
            return aTable.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }

        private static DbDataQuerySimple Select(string aTable, params string[] someColumns)
        {
            // Rows are ordered by the first column so line comparisons are stable, which means at
            // least one column must be given.
            DbDataQuerySimple lQuery = new DbDataQuerySimple { DataModule = DataModule, DataTable = aTable };
            lQuery.Fields.AddRange(someColumns.Select(c => new DbDataField { Name = c }));
            lQuery.OrderByStatements.Add(new DbDataQueryOrderByStatement { Field = new DbDataField { Name = someColumns[0] } });
            return lQuery;
        }

        private static DataTable Read(DbConnectionManager aManager, DbDataQuery aQuery)
        {
            DataSet lDataSet = null;
            // The manager fills the DataSet passed by ref, and the returned table is looked up
            // under the name "TABLE1".
            Assert.False(aManager.ExecuteDbDataQuery(aQuery, ref lDataSet).HasTaskErrorsOrExceptions());
            return lDataSet.Tables["TABLE1"];
        }

        public void Dispose()
        {
            foreach (string tTable in myTables)
            {
                // IF EXISTS covers names whose CREATE never succeeded.
                Rows("DROP TABLE IF EXISTS `" + tTable + "`");
            }
        }

        #endregion

        [Fact]
        public void DataModuleOpensThroughEachConstructorAndCloses()
        {
            string lTable = NewTable(myTables, "ID INT PRIMARY KEY", new object[] { 1 }, new object[] { 2 });
            ApplicationManager lApplication = NewApplicationManager(ConnectionString);
            // The same application manager is used directly and wrapped in a SessionManager, and
            // both constructors are expected to open, read and close alike.
            foreach (DbConnectionManager tManager in new[] { new DbConnectionManager(lApplication), new DbConnectionManager(new SessionManager(lApplication)) })
            {
                Assert.False(tManager.OpenOleDbConnection_WithDataModule(DataModule).HasTaskErrorsOrExceptions());
                Assert.Equal(new[] { "1", "2" }, Lines(Read(tManager, Select(lTable, "ID"))));
                Assert.False(tManager.CloseConnection().HasTaskErrorsOrExceptions());
                OleDbDataReader lReader = null;
                // After CloseConnection, a query is expected to log an exception rather than
                // reopen the connection.
                Assert.True(tManager.ExecuteDbDataQuery(Select(lTable, "ID"), ref lReader).HasTaskExceptions());
            }
            // Without an application manager the data module cannot be resolved and opening it
            // fails, but a direct connection string still opens.
            DbConnectionManager lAlone = new DbConnectionManager();
            Assert.True(lAlone.OpenOleDbConnection_WithDataModule(DataModule).HasTaskExceptions());
            Assert.False(lAlone.OpenOleDbConnection_WithConnectionString(ConnectionString).HasTaskErrorsOrExceptions());
            // Null catalog and schema mean no filter.
            Assert.Contains(lTable, lAlone.GetTables(null, null));
        }

        [Fact]
        public void ProviderComesFromTheConnectionString()
        {
            DbConnectionManager lManager = new DbConnectionManager(NewApplicationManager(ConnectionString));
            Assert.Equal(DbProvider.mysql, lManager.GetDatabaseProviderOfDataModule(DataModule));
            // An unknown module, or a manager with no application manager, gives the unsupported
            // value instead of throwing.
            Assert.Equal(DbProvider.DB_PROVIDER_UNSUPPORTED, lManager.GetDatabaseProviderOfDataModule("UNKNOWN_MODULE"));
            Assert.Equal(DbProvider.DB_PROVIDER_UNSUPPORTED, new DbConnectionManager().GetDatabaseProviderOfDataModule(DataModule));
            Assert.Equal(DbProvider.DB_PROVIDER_MSSQL, lManager.GetProviderOfConnectionString("Provider=SQLOLEDB;Data Source=sql-8.0;Initial Catalog=db"));
            // Lower-case keys and values are recognised too.
            Assert.Equal(DbProvider.DB_PROVIDER_MSSQL_2005, lManager.GetProviderOfConnectionString("provider=sqloledb;data source=sql-9.0"));
            Assert.Equal(DbProvider.DB_PROVIDER_OLEDB, lManager.GetProviderOfConnectionString("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\\a.mdb"));
            // A string with no Provider key but with Driver and Dsn keys is expected to map to
            // ODBC.
            Assert.Equal(DbProvider.DB_PROVIDER_ODBC, lManager.GetProviderOfConnectionString("Driver={SQL Server};Dsn=odbc1"));
            Assert.Equal(DbProvider.DB_PROVIDER_ORACLE, lManager.GetProviderOfConnectionString("Provider=MSDAORA;Data Source=orcl"));
        }

        [Fact]
        public void FailedOpensAndMissingConnectionsAreLogged()
        {
            // Connection strings keep the last value of a repeated key, so the appended Password
            // makes the login fail.
            DbConnectionManager lManager = new DbConnectionManager(NewApplicationManager(ConnectionString + ";Password=wrong"));
            // Running a query without opening first is logged as an error, while failed opens
            // below are logged as exceptions.
            Assert.True(lManager.ExecuteDbDataNonQuery(Select("T", "ID")).HasTaskErrors());
            Assert.True(lManager.OpenOleDbConnection_WithDataModule(DataModule).HasTaskExceptions());
            Assert.True(lManager.OpenOleDbConnection_WithDataModule("UNKNOWN_MODULE").HasTaskExceptions());
            Assert.True(lManager.OpenOleDbConnection_WithConnectionString("Provider=SQLOLEDB;Data Source=sql-9.0").HasTaskExceptions());
        }

        [Fact]
        public void NonQueryCountsRowsAndIdentityIsALong()
        {
            string lTable = NewTable(myTables, "ID BIGINT AUTO_INCREMENT PRIMARY KEY, NAME VARCHAR(20)");
            // The next id, 5,000,000,000, is greater than int.MaxValue (2,147,483,647), so
            // GetIndentity has to return the value as a long without cutting it off.
            Rows("ALTER TABLE `" + lTable + "` AUTO_INCREMENT = 5000000000");
            DbConnectionManager lManager = Open();
            DbDataQuerySimple lInsert = new DbDataQuerySimple { DataModule = DataModule, DataTable = lTable, Type = DbDataQueryType.InsertSimple };
            // With the Constant value type, "a" is stored as a literal value.
            lInsert.Fields.Add(new DbDataField { Name = "NAME", Value = new DataExpression("a"), ValueType = ObjectAttributeValueType.Constant });
            // EXEC_RESULT holds the count of affected rows as a string.
            Assert.Equal("1", lManager.ExecuteDbDataNonQuery(lInsert).Task.Detail.GetAttributeValue("EXEC_RESULT"));
            long lId = 0;
            Assert.False(lManager.GetIndentity(ref lId).HasTaskErrorsOrExceptions());
            Assert.Equal(5000000000L, lId);

            lManager.ExecuteDbDataNonQuery(lInsert);
            // The update shares the insert's field list and has no IdFields, so it changes every
            // row: both inserted rows, giving "2".
            DbDataQuerySimple lUpdate = new DbDataQuerySimple { DataModule = DataModule, DataTable = lTable, Type = DbDataQueryType.UpdateSimple, Fields = lInsert.Fields };
            Assert.Equal("2", lManager.ExecuteDbDataNonQuery(lUpdate).Task.Detail.GetAttributeValue("EXEC_RESULT"));
        }

        [Fact]
        public void QueriesFillReadersDataSetsAndTables()
        {
            string lTable = NewTable(myTables, "ID INT PRIMARY KEY, NAME VARCHAR(20)", new object[] { 1, "one" }, new object[] { 2, "two" });
            DbConnectionManager lManager = Open();
            DbDataQuerySimple lQuery = Select(lTable, "ID", "NAME");
            OleDbDataReader lReader = null;
            // The reader comes back positioned before the first row and is not closed here.
            Assert.False(lManager.ExecuteDbDataQuery(lQuery, ref lReader).HasTaskErrorsOrExceptions());
            Assert.True(lReader.Read());
            Assert.Equal("one", lReader["NAME"]);

            // The reader is left open: the next commands on the connection still run.
            Assert.Equal(new[] { "1|one", "2|two" }, Lines(Read(lManager, lQuery)));
            // The local table starts with a single accepted row, ID 2 with "old".
            DataTable lRows = new DataTable();
            lRows.Columns.Add("ID", typeof(int));
            lRows.Columns.Add("NAME", typeof(string));
            lRows.PrimaryKey = new[] { lRows.Columns["ID"] };
            lRows.Rows.Add(2, "old");
            lRows.AcceptChanges();
            // The rows are merged by primary key: row 2 is updated in place to "two" and row 1 is
            // added after it, which gives the order "2|two", "1|one".
            Assert.False(lManager.UpdateDataTable(lQuery, lRows).HasTaskErrorsOrExceptions());
            Assert.Equal(new[] { "2|two", "1|one" }, Lines(lRows));
        }

        [Fact]
        public void FalseExecutionConditionSkipsTheQuery()
        {
            string lTable = NewTable(myTables, "ID INT");
            DbConnectionManager lManager = Open();
            // A condition of FALSE skips the query: no EXEC_RESULT attribute is set, the reader
            // stays null, no error is logged and the table stays empty.
            DbDataQuerySimple lInsert = new DbDataQuerySimple { DataModule = DataModule, DataTable = lTable, Type = DbDataQueryType.InsertSimple, ExecutionCondition = new DataExpression("FALSE") };
            lInsert.Fields.Add(new DbDataField { Name = "ID", Value = new DataExpression("7") });
            Assert.Null(lManager.ExecuteDbDataNonQuery(lInsert).Task.Detail.GetAttribute("EXEC_RESULT"));
            OleDbDataReader lReader = null;
            DbDataQuerySimple lSelect = Select(lTable, "ID");
            lSelect.ExecutionCondition = lInsert.ExecutionCondition;
            Assert.False(lManager.ExecuteDbDataQuery(lSelect, ref lReader).HasTaskErrorsOrExceptions());
            Assert.Null(lReader);
            Assert.Empty(Rows("SELECT * FROM `" + lTable + "`").Rows);

            // The lower-case "true" also lets the query run.
            lInsert.ExecutionCondition = new DataExpression("true");
            Assert.Equal("1", lManager.ExecuteDbDataNonQuery(lInsert).Task.Detail.GetAttributeValue("EXEC_RESULT"));

            // A value that cannot be built (an unknown reference) stops the query, its error logged.
            DbDataQuerySimple lUpdate = new DbDataQuerySimple { DataModule = DataModule, DataTable = lTable, Type = DbDataQueryType.UpdateSimple,
                Fields = { new DbDataField { Name = "ID", Value = new DataExpression("#NEW_ID#") } } };
            Assert.True(lManager.ExecuteDbDataNonQuery(lUpdate).HasTaskErrors());
            lSelect.ExecutionCondition = null;
            // Using the unbuildable field as an id field makes the DataSet read and
            // UpdateDataTable fail with logged errors as well, and the table still holds only the
            // 7.
            lSelect.IdFields.Add(lUpdate.Fields[0]);
            DataSet lDataSet = null;
            Assert.True(lManager.ExecuteDbDataQuery(lSelect, ref lDataSet).HasTaskErrors());
            Assert.True(lManager.UpdateDataTable(lSelect, new DataTable()).HasTaskErrors());
            Assert.Equal(new[] { "7" }, Lines(Rows("SELECT * FROM `" + lTable + "`")));
        }

        [Fact]
        public void SchemaGivesTablesColumnsInOrderAndPrimaryKeys()
        {
            // The columns are declared as B, A, C, but the key is declared as (C, B). The test
            // expects columns in their declared order and key columns in key order, so neither
            // list is sorted by name.
            string lTable = NewTable(myTables, "B INT, A VARCHAR(5), C INT, PRIMARY KEY (C, B)");
            DbConnectionManager lManager = Open();
            Assert.Contains(lTable, lManager.GetTables(null, null));
            Assert.Equal(new[] { "B", "A", "C" }, lManager.GetTableColumns(null, null, lTable));
            Assert.Equal(new[] { "C", "B" }, lManager.GetPrimaryKeysTable(null, null, lTable).Rows.Cast<DataRow>().Select(r => r["COLUMN_NAME"].ToString()));
        }

        [Fact]
        public void TableRoundTripsThroughXml()
        {
            // The row mixes text that needs XML escaping, a DATETIME, a DOUBLE and a NULL.
            string lTable = NewTable(myTables, "ID INT, NAME VARCHAR(30), BORN DATETIME, RATE DOUBLE, NOTE VARCHAR(5), BFMURA VARCHAR(5)",
                new object[] { 1, "Tom & <Jerry>", new DateTime(2024, 3, 5, 14, 7, 9), 1.5, null, "x" });
            DbConnectionManager lManager = Open();
            DataTable lSource = Read(lManager, Select(lTable, "ID", "NAME", "BORN", "RATE", "NOTE", "BFMURA"));
            // GetDataTableToXml returns the table element without a root element, so the test
            // wraps it in NewDataSet.
            string lXml = "<NewDataSet>" + lManager.GetDataTableToXml(lSource, true) + "</NewDataSet>";
            // Clone copies the schema but no rows, so after the import the copy holds exactly the
            // rows read from the XML.
            DataSet lCopy = lSource.DataSet.Clone();
            // The table is named in lower case as "table1", yet it is found as "TABLE1", because a
            // DataSet matches table names regardless of case when only one name matches.
            lManager.UpdateDataTableFromXml(lXml, lCopy, "table1", false);
            DataRow lRow = lCopy.Tables["TABLE1"].Rows[0];
            // Only the first five columns are compared; the last column is expected to come back
            // as DBNull.
            Assert.Equal(lSource.Rows[0].ItemArray.Take(5), lRow.ItemArray.Take(5));
            Assert.Equal("Tom & <Jerry>", lRow["NAME"]);
            Assert.Equal(DBNull.Value, lRow["BFMURA"]);
            // For text, GetXmlNodeValue returns the unescaped value inside double quotes, and for
            // numbers it returns the bare value. Node names are matched regardless of case, as
            // "rate" shows.
            Assert.Equal("\"Tom & <Jerry>\"", lManager.GetXmlNodeValue("NAME", lXml));
            Assert.Equal("1.5", lManager.GetXmlNodeValue("rate", lXml));
            // XML that does not parse leaves the table as it was.
            Assert.ThrowsAny<Exception>(() => lManager.UpdateDataTableFromXml("<NewDataSet><TABLE1>", lCopy, "table1", false));
            // The failed parse left the one imported row in place.
            Assert.Single(lCopy.Tables["TABLE1"].Rows);

            // Dates are written as year-month-day and 24-hour time, separated by a space.
            Assert.Equal("<BORN>2024-03-05 14:07:09</BORN>", lManager.GetObjectToXml("BORN", new DateTime(2024, 3, 5, 14, 7, 9)));
            // Strings are quoted and escaped, doubles use a point, and DBNull becomes an empty
            // element.
            Assert.Equal("<RATE>0.25</RATE><NAME>\"a &amp; b\"</NAME><NOTE></NOTE>",
                lManager.GetObjectToXml("RATE", 0.25) + lManager.GetObjectToXml("NAME", "a & b") + lManager.GetObjectToXml("NOTE", DBNull.Value));

            DataRow lClone = lManager.CloneDataRow(lSource.Rows[0], lCopy.Tables["TABLE1"]);
            Assert.Equal(lSource.Rows[0].ItemArray, lClone.ItemArray);
            // CloneDataRow copies the values into a new row of the target table without adding
            // that row to it.
            Assert.Equal(DataRowState.Detached, lClone.RowState);
        }

        [Fact]
        public void DecimalsRoundTripThroughXmlInAnyCulture()
        {
            // The DECIMAL(6,2) column keeps two decimals, so 1.5 is stored as 1.50.
            string lTable = NewTable(myTables, "ID INT, PRICE DECIMAL(6,2)");
            DbConnectionManager lManager = Open();
            lManager.ExecuteDbDataNonQuery(new DbDataQuerySimple { DataModule = DataModule, DataTable = lTable, Type = DbDataQueryType.InsertSimple,
                Fields = { new DbDataField { Name = "ID", Value = new DataExpression("1") }, new DbDataField { Name = "PRICE", Value = new DataExpression("1.5") } } });
            CultureInfo lCulture = CultureInfo.CurrentCulture;
            // The fr-FR culture writes decimals with a comma. The assertions below show that XML
            // output and parsing still use a point: 1.50 goes out and comes back as 1.5m.
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                DataTable lSource = Read(lManager, Select(lTable, "ID", "PRICE"));
                string lXml = "<NewDataSet>" + lManager.GetDataTableToXml(lSource, true) + "</NewDataSet>";
                Assert.Equal("<NewDataSet><TABLE1><ROW><ID>1</ID><PRICE>1.50</PRICE></ROW></TABLE1></NewDataSet>", lXml);
                DataSet lCopy = lSource.DataSet.Clone();
                lManager.UpdateDataTableFromXml(lXml, lCopy, "table1", false);
                Assert.Equal(1.5m, lCopy.Tables["TABLE1"].Rows[0]["PRICE"]);
                Assert.Equal("<PRICE>0.25</PRICE>", lManager.GetObjectToXml("PRICE", 0.25m));
            }
            finally
            {
                // The culture is restored in finally so that later tests on this thread do not run
                // under fr-FR.
                CultureInfo.CurrentCulture = lCulture;
            }
        }
    }
}
