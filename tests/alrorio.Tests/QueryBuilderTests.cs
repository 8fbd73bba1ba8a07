/*
 * Tests that DbQueryBuilder writes SQL in the dialect of each data module's provider and that this
 * SQL runs against a live database. Helpers imported from DatabaseTests create tables, open a
 * connection manager and turn result tables into lines of "|"-joined values. Each table a test
 * creates is recorded in myTables and dropped in Dispose, which xUnit calls after each test.
 * Queries are described as DbDataQuerySimple or DbDataQueryAdvanced objects, then turned into text
 * through Build or executed through the connection manager. Further tests cover the bracket-quoted
 * default dialect, table export queries and sequences, and ready-made queries for groups, tree
 * nodes and rows sharing attributes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using alrorio.database;
using draretra.data.database;
using draretra.data.database.io;
using draretra.data.objects;
using draretra.system.script;
using Xunit;
using static alrorio.Tests.DatabaseTests;

namespace alrorio.Tests
{
    /// <summary>
    /// Job B5: SQL built by DbQueryBuilder, run on MariaDB for the MySql dialect.
    /// </summary>
    public class QueryBuilderTests : IDisposable
    {
        #region Helpers

        /// <summary>
        /// xUnit creates a new instance for each test, so this list only holds the tables made by
        /// the current test.
        /// </summary>
        private readonly List<string> myTables = new List<string>();

        /// <summary>
        /// A null value leaves the field without an expression, as a select column needs. Constant
        /// values are written as quoted literals ('x', '') and text values go in raw (2, COUNT(*)),
        /// as the expected SQL below shows.
        /// </summary>
        private static DbDataField Field(string aName, string aValue = null, ObjectAttributeValueType aValueType = ObjectAttributeValueType.Constant, string aAlias = null)
        {
            return new DbDataField { Name = aName, Value = aValue == null ? null : new DataExpression(aValue), ValueType = aValueType, Alias = aAlias };
        }

        private static DbDataQueryOrderByStatement Order(string aName, DbDataQuerySortingOrder aSorting)
        {
            return new DbDataQueryOrderByStatement { Field = Field(aName), Sorting = aSorting };
        }

        private static DbDataQueryFromStatement From(string aTable)
        {
            // A FROM clause with a single jointure that names only the table.
            return new DbDataQueryFromStatement { JointureStatements = { new DbDataQueryJointureStatement { DataTable = aTable } } };
        }

        /// <summary>
        /// Picks the BuildQuery overload by the query's runtime type, treating any non-simple query
        /// as advanced. It asserts that nothing was logged as an error or exception and returns the
        /// SQL text.
        /// </summary>
        private static string Build(DbConnectionManager aManager, DbDataQuery aQuery)
        {
            string lQuery;
            Assert.False((aQuery is DbDataQuerySimple lSimple ? aManager.GetDbQueryBuilder().BuildQuery(lSimple, out lQuery)
                : aManager.GetDbQueryBuilder().BuildQuery((DbDataQueryAdvanced)aQuery, out lQuery)).HasTaskErrorsOrExceptions());
            return lQuery;
        }

        private static void Run(DbConnectionManager aManager, DbDataQuery aQuery, string aCount)
        {
            // EXEC_RESULT in the task detail holds the affected row count as a string, for example
            // "1" for one inserted row.
            Assert.Equal(aCount, aManager.ExecuteDbDataNonQuery(aQuery).Task.Detail.GetAttributeValue("EXEC_RESULT"));
        }

        private static void Insert(DbConnectionManager aManager, string aTable, params DbDataField[] someFields)
        {
            // DataModule comes from the DatabaseTests helpers and names the test connection's
            // module.
            DbDataQuerySimple lInsert = new DbDataQuerySimple { DataModule = DataModule, DataTable = aTable, Type = DbDataQueryType.InsertSimple };
            lInsert.Fields.AddRange(someFields);
            Run(aManager, lInsert, "1");
        }

        private static string[] Read(DbConnectionManager aManager, DbDataQuery aQuery)
        {
            DataSet lDataSet = null;
            Assert.False(aManager.ExecuteDbDataQuery(aQuery, ref lDataSet).HasTaskErrorsOrExceptions());
            // The filled DataSet holds the rows in a table named TABLE1.
            return Lines(lDataSet.Tables["TABLE1"]);
        }

        public void Dispose()
        {
            foreach (string tTable in myTables)
            {
                // IF EXISTS keeps cleanup from failing for a table that is already gone.
                Rows("DROP TABLE IF EXISTS `" + tTable + "`");
            }
        }

        #endregion

        [Fact]
        public void MySqlSimpleQueriesRunOnMariaDb()
        {
            string lTable = NewTable(myTables, "ID INT PRIMARY KEY, NAME VARCHAR(20), N INT");
            DbConnectionManager lManager = Open();
            // ID and NAME are constants and go in quoted, while N is text and is written as a bare
            // number.
            foreach (string[] tRow in new[] { new[] { "1", "a", "1" }, new[] { "2", "b", "2" }, new[] { "3", "c", "2" } })
            {
                Run(lManager, new DbDataQuerySimple { DataModule = DataModule, DataTable = lTable, Type = DbDataQueryType.InsertSimple,
                    Fields = { Field("ID", tRow[0]), Field("NAME", tRow[1]), Field("N", tRow[2], ObjectAttributeValueType.text) } }, "1");
            }
            // The new name contains a single quote, and the later read returns "b's" intact, so
            // the builder escapes the quote inside the literal.
            Run(lManager, new DbDataQuerySimple { DataModule = DataModule, DataTable = lTable, Type = DbDataQueryType.UpdateSimple,
                Fields = { Field("NAME", "b's") }, IdFields = { Field("ID", "2") } }, "1");
            Run(lManager, new DbDataQuerySimple { DataModule = DataModule, DataTable = lTable, Type = DbDataQueryType.DeleteSimple, IdFields = { Field("ID", "1") } }, "1");

            DbDataQuerySimple lSelect = new DbDataQuerySimple { DataModule = DataModule, DataTable = lTable, IsDistinct = true, Top = 1,
                Fields = { Field("ID"), Field("NAME") }, IdFields = { Field("N", "2", ObjectAttributeValueType.text) },
                OrderByStatements = { Order("ID", DbDataQuerySortingOrder.Descending) } };
            // In this dialect Top becomes LIMIT, identifiers take backquotes and the text id value
            // is unquoted. Rows 2 and 3 have N=2, and descending order with LIMIT 1 keeps ID 3.
            Assert.Equal("SELECT DISTINCT `ID`, `NAME` FROM `" + lTable + "` WHERE `N`=2 ORDER BY `ID` DESC LIMIT 1", Build(lManager, lSelect));
            Assert.Equal(new[] { "3|c" }, Read(lManager, lSelect));
            // A Top of -1 drops the limit, so both N=2 rows come back, now in ascending order.
            lSelect.Top = -1;
            lSelect.OrderByStatements[0].Sorting = DbDataQuerySortingOrder.Ascending;
            Assert.Equal(new[] { "2|b's", "3|c" }, Read(lManager, lSelect));
        }

        [Fact]
        public void MySqlAdvancedQueriesRunWithTheirClauses()
        {
            // After the insert, update and delete below, the rows are a/2, b/3, b/4, c/5, c/6 and
            // c/7.
            string lTable = NewTable(myTables, "NAME VARCHAR(20), N INT",
                new object[] { "a", 1 }, new object[] { "a", 2 }, new object[] { "b", 3 }, new object[] { "c", 0 }, new object[] { "c", 5 }, new object[] { "c", 6 });
            DbConnectionManager lManager = Open();
            Run(lManager, new DbDataQueryAdvanced { DataModule = DataModule, DataTable = lTable, Type = DbDataQueryType.InsertSimple,
                Fields = { Field("NAME", "b"), Field("N", "4") } }, "1");
            Run(lManager, new DbDataQueryAdvanced { DataModule = DataModule, DataTable = lTable, Type = DbDataQueryType.UpdateSimple,
                Fields = { Field("N", "7", ObjectAttributeValueType.text) }, WhereClause = new DataExpression("NAME = 'c' AND N = 0") }, "1");
            Run(lManager, new DbDataQueryAdvanced { DataModule = DataModule, DataTable = lTable, Type = DbDataQueryType.DeleteSimple,
                WhereClause = new DataExpression("N = 1") }, "1");

            // N > 1 keeps all six rows. Grouping by NAME counts a=1, b=2 and c=3, HAVING drops a,
            // and descending order gives c|3 then b|2. The count column is aliased C, and Top 5
            // cuts nothing.
            DbDataQueryAdvanced lSelect = new DbDataQueryAdvanced { DataModule = DataModule, DataTable = lTable, Top = 5,
                Fields = { Field("NAME"), Field("N", "COUNT(*)", ObjectAttributeValueType.text, "C") }, FromClause = { From(lTable) },
                WhereClause = new DataExpression("N > 1"), GroupByClause = new DbDataQueryGroupByStatement { Fields = { Field("NAME") } },
                HavingClause = new DataExpression("COUNT(*) > 1"), OrderByStatements = { Order("NAME", DbDataQuerySortingOrder.Descending) } };
            Assert.Equal(new[] { "c|3", "b|2" }, Read(lManager, lSelect));
            // Without the NAME column and the grouping, the query counts every row with N > 1:
            // six.
            lSelect.Fields.RemoveAt(0);
            lSelect.GroupByClause = null;
            lSelect.OrderByStatements.Clear();
            Assert.Equal(new[] { "6" }, Read(lManager, lSelect));
        }

        [Fact]
        public void MySqlJoinsAndUnionsRunAcrossDataModules()
        {
            string lItems = NewTable(myTables, "ID INT, KIND VARCHAR(5)");
            string lKinds = NewTable(myTables, "KIND VARCHAR(5), LABEL VARCHAR(10)");
            DbConnectionManager lManager = Open();
            Insert(lManager, lItems, Field("ID", "1"), Field("KIND", "a"));
            Insert(lManager, lItems, Field("ID", "2"), Field("KIND", "z"));
            Insert(lManager, lKinds, Field("KIND", "a"), Field("LABEL", "Alpha"));
            // The kinds table is reached through a second data module (a MySQL one has no database name);
            // its qualifier is written in upper case while FROM names it in lower case.
            DbDataField lLabel = new DbDataField { DataModule = "SECOND_DB", DataTable = lKinds, Name = "LABEL" };
            // The inner join on KIND matches item 1 (kind a) to Alpha and drops item 2, whose kind
            // z has no label.
            DbDataQueryAdvanced lSelect = new DbDataQueryAdvanced { DataModule = DataModule, DataTable = lItems,
                Fields = { new DbDataField { DataTableAlias = "I", Name = "ID" }, lLabel },
                FromClause = { new DbDataQueryFromStatement { JointureStatements = {
                    new DbDataQueryJointureStatement { DataTable = lItems, DataTableAlias = "I" },
                    new DbDataQueryJointureStatement { Type = DbDataQueryJointureType.InnerJointure, DataModule = "SECOND_DB", DataTable = lKinds,
                        Condition = new DataExpression("I.KIND = " + lKinds + ".KIND") } } } },
                OrderByStatements = { new DbDataQueryOrderByStatement { Field = lLabel } } };
            Assert.Equal(new[] { "1|Alpha" }, Read(lManager, lSelect));

            lSelect.OrderByStatements.Clear();
            // A right outer join to the kinds table under alias K still yields the single match,
            // and UNION ALL then appends the kinds table's own row, giving "a|Alpha".
            lSelect.FromClause[0].JointureStatements.Add(new DbDataQueryJointureStatement { Type = DbDataQueryJointureType.RightOuterJointure,
                DataTable = lKinds, DataTableAlias = "K", Condition = new DataExpression("K.KIND = I.KIND") });
            lSelect.FromClause[0].UnionStatement = new DbDataQueryUnionStatement { Type = DbDataQueryUnionType.All, DataQuery = new DbDataQueryAdvanced {
                DataModule = DataModule, DataTable = lKinds, Fields = { Field("KIND"), Field("LABEL") }, FromClause = { From(lKinds) } } };
            Assert.Equal(new[] { "1|Alpha", "a|Alpha" }, Read(lManager, lSelect));
        }

        [Fact]
        public void DefaultDialectIsBuiltForOtherProviders()
        {
            // A SQL Server OLE DB provider selects the default dialect, and this test only builds
            // SQL without running it.
            DbConnectionManager lManager = new DbConnectionManager(NewApplicationManager("Provider=SQLOLEDB;Data Source=sql-9.0;Initial Catalog=db"));
            DbDataQuerySimple lSimple = new DbDataQuerySimple { DataModule = DataModule, DataTable = "T", Top = 2,
                Fields = { Field("ID"), Field("NAME", "x") }, IdFields = { Field("N", "2", ObjectAttributeValueType.text) },
                OrderByStatements = { Order("NAME", DbDataQuerySortingOrder.RandomOrder) } };
            // This dialect writes TOP n after SELECT, bracket identifiers and RAND() for random
            // order. The spacing is compared exactly, double space included.
            Assert.Equal("SELECT TOP 2 [ID], 'x' FROM [T] WHERE [N]=2 ORDER BY  RAND() ", Build(lManager, lSimple));
            lSimple.Type = DbDataQueryType.UpdateSimple;
            // Rebuilt as an update, fields without a value become empty string literals and
            // IdFields form the WHERE clause.
            Assert.Equal("UPDATE [T] SET [ID]='', [NAME]='x' WHERE [N]=2", Build(lManager, lSimple));
            lSimple.Type = DbDataQueryType.DeleteSimple;
            Assert.Equal("DELETE FROM [T] WHERE [N]=2", Build(lManager, lSimple));
            lSimple.Type = DbDataQueryType.InsertSimple;
            Assert.Equal("INSERT INTO [T] ([ID], [NAME]) VALUES ('', 'x')", Build(lManager, lSimple));

            DbDataQueryAdvanced lAdvanced = new DbDataQueryAdvanced { DataModule = DataModule, DataTable = "T", Type = DbDataQueryType.DeleteSimple,
                Fields = { Field("NAME") }, FromClause = { From("T") }, WhereClause = new DataExpression("N > 1"),
                GroupByClause = new DbDataQueryGroupByStatement { Fields = { Field("NAME") } }, HavingClause = new DataExpression("COUNT(*) > 1"),
                OrderByStatements = { Order("NAME", DbDataQuerySortingOrder.Ascending) } };
            // An advanced delete uses only the table and the WHERE clause, ignoring the fields,
            // grouping, HAVING and ordering.
            Assert.Equal("DELETE FROM [T] WHERE N > 1", Build(lManager, lAdvanced));
            lAdvanced.Type = DbDataQueryType.UpdateSimple;
            // The update writes SET from the fields, then the FROM clause and the WHERE clause,
            // while the insert below leaves out the WHERE clause.
            Assert.Equal("UPDATE [T] SET [NAME]='' FROM [T]  WHERE N > 1", Build(lManager, lAdvanced));
            lAdvanced.Type = DbDataQueryType.InsertSimple;
            Assert.Equal("INSERT INTO [T] ([NAME]) VALUES ('')", Build(lManager, lAdvanced));
            lAdvanced.Type = DbDataQueryType.SelectSimple;
            // Only the select writes every clause.
            Assert.Equal("SELECT [NAME] FROM [T]  WHERE N > 1 GROUP BY [NAME] HAVING COUNT(*) > 1 ORDER BY [NAME] ASC", Build(lManager, lAdvanced));
        }

        [Fact]
        public void TableIOExportsAndSequencesRunOnMariaDb()
        {
            string lTable = NewTable(myTables, "ID INT PRIMARY KEY, NAME VARCHAR(20), CODE VARCHAR(5), LAST_UPDATE DATETIME, __IS_MODIFIED INT",
                new object[] { 1, "a", "x", null, 0 }, new object[] { 2, "b", "y", null, 1 });
            // BuildQuery needs no open connection, and Rows runs each built export query
            // afterwards.
            DbConnectionManager lManager = new DbConnectionManager(NewApplicationManager(ConnectionString));
            DbQueryBuilder lBuilder = lManager.GetDbQueryBuilder();
            // CODE <> 'x' keeps row 2, and the exported columns are NAME and CODE only, without
            // the primary key ID, LAST_UPDATE or __IS_MODIFIED.
            DbDataTableIO lExport = new DbDataTableIO { Id = "IO1", DataModule = DataModule, DataTable = lTable, ExportWhereClause = new DataExpression("CODE <> 'x'"),
                PrimaryKeyFields = { new DbIODataKeyFieldDefinition { TableField = Field("ID") } } };
            string lQuery;
            Assert.False(lBuilder.BuildQuery(lExport, DbIOMode.Export, null, out lQuery).HasTaskErrorsOrExceptions());
            Assert.Equal(new[] { "b|y" }, Lines(Rows(lQuery)));
            // Import mode builds an empty query for this IO without logging an error.
            Assert.False(lBuilder.BuildQuery(lExport, DbIOMode.Import, null, out lQuery).HasTaskErrorsOrExceptions());
            Assert.Equal("", lQuery);
            // An IO with no primary key fields logs a task error in export mode.
            Assert.True(lBuilder.BuildQuery(new DbDataTableIO { Id = "IO0", DataModule = DataModule, DataTable = lTable }, DbIOMode.Export, null, out lQuery).HasTaskErrors());

            // Sequences find registered IOs by id. "io2" finds IO2 despite its case, and the
            // unknown id NONE logs an error while the other two queries are still returned in
            // sequence order.
            lBuilder.DbDataTableIOs.Add(lExport);
            lBuilder.DbDataTableIOs.Add(new DbDataTableIO { Id = "IO2", DataModule = DataModule, DataTable = lTable, PrimaryKeyFields = lExport.PrimaryKeyFields });
            // The field collection narrows this table's export to NAME. IO2 has no WHERE clause
            // and returns a and b, while IO1 returns only b.
            List<DbDataTableFieldCollection> lCollections = new List<DbDataTableFieldCollection> { new DbDataTableFieldCollection { DataModule = DataModule, DataTable = lTable, Fields = { "NAME" } } };
            List<string> lQueries;
            Assert.True(lBuilder.BuildQuery(new DbDataTableIOSequence { DataTableIOIds = { "io2", "IO1", "NONE" } }, DbIOMode.Export, lCollections, out lQueries).HasTaskErrors());
            Assert.Equal(2, lQueries.Count);
            Assert.Equal(new[] { "a", "b" }, Lines(Rows(lQueries[0])));
            Assert.Equal(new[] { "b" }, Lines(Rows(lQueries[1])));

            // Declared as a secondary key in the same table, CODE also leaves the output, so only
            // NAME remains.
            lExport.SecondaryKeyFields.Add(new DbIODataKeyFieldDefinition { TableField = Field("CODE") });
            Assert.False(lBuilder.BuildQuery(lExport, DbIOMode.Export, null, out lQuery).HasTaskErrorsOrExceptions());
            Assert.Equal(new[] { "b" }, Lines(Rows(lQuery)));

            // A secondary key in another table is joined on its column; its file field gives the label.
            string lCodes = NewTable(myTables, "CODE VARCHAR(5), LABEL VARCHAR(10)", new object[] { "y", "Yes" });
            lExport.ExportWhereClause = new DataExpression("ID = 2");
            // A secondary key in the codes table alone adds no column to the export.
            lExport.SecondaryKeyFields[0] = new DbIODataKeyFieldDefinition { TableField = new DbDataField { DataTable = lCodes, Name = "CODE" } };
            Assert.False(lBuilder.BuildQuery(lExport, DbIOMode.Export, null, out lQuery).HasTaskErrorsOrExceptions());
            Assert.Equal(new[] { "b" }, Lines(Rows(lQuery)));
            lExport.SecondaryKeyFields[0].FileField = new DbDataField { DataTable = lCodes, Name = "LABEL" };
            Assert.False(lBuilder.BuildQuery(lExport, DbIOMode.Export, null, out lQuery).HasTaskErrorsOrExceptions());
            // Once LABEL is the file field, row 2's code y is joined and its label Yes is
            // appended.
            Assert.Equal(new[] { "b|Yes" }, Lines(Rows(lQuery)));
        }

        [Fact]
        public void ReadyMadeQueriesAreBuiltInTheDialectOfTheirDataModule()
        {
            // Open returns a manager for the MySQL-dialect module, so the groups query below uses
            // backquotes.
            DbConnectionManager lManager = Open();
            DbQueryBuilder lBuilder = lManager.GetDbQueryBuilder();
            string lGroups = Build(lManager, lBuilder.GetDbDataQuery_SelectObjectGroupsOrderByTree(DataModule, "T", "EN"));
            // The groups query selects every column of T plus the parent type id from
            // DEV_LEVEL_TYPE, and the next assertion rules out any empty quoted identifier.
            Assert.StartsWith("SELECT `T`.*, `DEV_LEVEL_TYPE`.`LEVEL_RUNTIME_TYPE_ID` AS `PARENT_TYPE_ID`, ", lGroups);
            Assert.EndsWith(" ORDER BY `T`.`GROUP_LEVEL` ASC, `T`.`PARENT_FIELD` ASC, `T`.`NAME` ASC, `DEV_LEVEL_TYPE`.`LEVEL_RUNTIME_TYPE_ID` ASC", lGroups);
            Assert.DoesNotContain("``", lGroups);
            // Built for data module "L1", the tree query comes out in the bracket dialect, with
            // key, parent, level, description and name columns in that order.
            string lTree = Build(lManager, lBuilder.GetDbDataQuery_SelectTreeviewNodes("L1", "T", "ID", null, "PARENT_ID", "NAME", "TITLE", "NAME", "DESCR", "DESCR"));
            Assert.Matches("^SELECT .* AS \\[KEY_FIELD\\], .* AS \\[PARENT_FIELD\\], .* AS \\[NESTED_LEVEL\\], .* AS \\[NODE_DESCRIPTION\\], .* AS \\[NODE_NAME\\] FROM \\[T\\] +$", lTree);

            string lTable = NewTable(myTables, "ID INT, PARENT_ID INT, NAME VARCHAR(10), DESCR VARCHAR(10)");
            Insert(lManager, lTable, Field("ID", "2"), Field("PARENT_ID", "1"), Field("NAME", "b"), Field("DESCR", "bee"));
            DbDataQueryAdvanced lNodes = lBuilder.GetDbDataQuery_SelectTreeviewNodes("L1", lTable, "ID", "L0", "PARENT_ID", "NAME", "NAME", "NAME", "DESCR", "DESCR");
            // Moving the query onto DataModule lets it run on the test connection, and the single
            // row reads key 2 and parent 1.
            lNodes.DataModule = DataModule;
            Assert.Equal(new[] { "2|1|b|bee|b" }, Read(lManager, lNodes));
            // A node of the first level has the constant parent IOParent.
            lNodes = lBuilder.GetDbDataQuery_SelectTreeviewNodes("L1", lTable, "ID", null, "PARENT_ID", "NAME", "NAME", "NAME", "DESCR", "DESCR");
            lNodes.DataModule = DataModule;
            Assert.Equal(new[] { "2|IOParent|b|bee|b" }, Read(lManager, lNodes));

            // The rows with the same attributes, the record itself (ID 2) left out.
            Insert(lManager, lTable, Field("ID", "3"), Field("PARENT_ID", "1"), Field("NAME", "b"), Field("DESCR", "bee"));
            Insert(lManager, lTable, Field("ID", "4"), Field("PARENT_ID", "5"), Field("NAME", "b"), Field("DESCR", "bee"));
            // Matches rows whose NAME is b and PARENT_ID is 1. Row 3 qualifies, and row 4 fails on
            // its parent 5.
            DbDataQueryAdvanced lSame = lBuilder.GetDbDataQuery_SelectWithSameAttribute(new DbDataQuerySimple { DataModule = DataModule, DataTable = lTable,
                Fields = { Field("NAME", "b"), Field("PARENT_ID", "1") }, IdFields = { Field("ID", "2") } });
            // The select list is replaced so only the matching IDs are read.
            lSame.Fields.Clear();
            lSame.Fields.Add(Field("ID"));
            Assert.Equal(new[] { "3" }, Read(lManager, lSame));
        }
    }
}
