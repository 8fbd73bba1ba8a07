/*
 * Tests how XML-backed settings and template objects are loaded.
 * InformationReferenceLoader.LoadReferedObject receives references whose source is a file path, a
 * data string or a database field read through a simple select, and must deserialize the XML into
 * the requested type while logging to a TaskLog. InformationConfigurationLoader is checked against
 * a test dictionary that maps a business entity and its format to class names. The loader fills
 * the statement's settings and template objects, or logs an error and clears the settings object
 * when the format is not declared. The database test relies on the table and connection helpers of
 * DatabaseTests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using alrorio.application;
using alrorio.data;
using alrorio.database;
using draretra.data;
using draretra.data.configuration;
using draretra.data.database;
using draretra.data.information;
using draretra.data.settings;
using draretra.data.templates;
using draretra.system.script;
using draretra.system.tracking;
using Xunit;

namespace alrorio.Tests
{
    public class LoaderTests
    {
        /// <summary>
        /// Target type for the loaders, whose single Delimiter value shows which source was read.
        /// </summary>
        public class TestSettings : SettingsDefinition
        {
            public string Delimiter { get; set; }
        }

        /// <summary>
        /// Template type whose Title is filled from XML whose root element is named after the
        /// class.
        /// </summary>
        public class TestTemplate : TemplateDefinition
        {
            public string Title { get; set; }
        }

        /// <summary>
        /// Serializes a settings object with the given delimiter, so each test can build source XML
        /// and check that the same delimiter comes back.
        /// </summary>
        private static string SettingsXml(string aDelimiter)
        {
            return new TestSettings { Delimiter = aDelimiter }.ToXml();
        }

        [Fact]
        public void ReferedObjectLoadsFromAFileAndFromADataString()
        {
            // A unique temporary file name, so repeated or parallel runs don't collide.
            string lPath = Path.Combine(Path.GetTempPath(), "irl_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(lPath, SettingsXml(";"));
            TaskLog lLog = new TaskLog();

            // Both loads share one log, and the assertion below shows neither of them logged an
            // error.
            TestSettings lFromFile = (TestSettings)InformationReferenceLoader.LoadReferedObject(new InformationReference { DataSourceKind = DataSourceKind.SimpleFilePath, FilePath = lPath }, typeof(TestSettings), lLog);
            TestSettings lFromString = (TestSettings)InformationReferenceLoader.LoadReferedObject(new InformationReference { DataSourceKind = DataSourceKind.SimpleDataString, DataString = SettingsXml("|") }, typeof(TestSettings), lLog);
            Assert.Equal(";", lFromFile.Delimiter);
            Assert.Equal("|", lFromString.Delimiter);
            Assert.False(lLog.HasTaskErrorsOrExceptions());
            File.Delete(lPath);
        }

        [Fact]
        public void ReferedObjectLoadsFromADatabaseField()
        {
            // Two rows with different delimiters; the query selects ID 2, so getting ";" back
            // shows the id filter was applied rather than the first row being taken.
            string lTable = DatabaseTests.NewTable(new List<string>(), "ID INT, CONTENT TEXT", new object[] { 1, SettingsXml(",") }, new object[] { 2, SettingsXml(";") });
            try
            {
                // The application manager holds the data module and its connection string, and the
                // DbConnectionManager created from it resolves IRLTEST when the query runs.
                ApplicationManager lApplication = new ApplicationManager(new List<ApplicationManager.ApplicationLoadingMode>(), Path.GetTempPath(), ApplicationManager.RuntimeMode.Normal);
                DataModuleInstance lModule = new DataModuleInstance("IRLTEST");
                lModule.AddConnectionString(DataModuleInstance.ConnectionStringKind.OleDb, DatabaseTests.ConnectionString);
                lApplication.AddDataModuleInstance(lModule);
                DbDataQuerySimple lQuery = new DbDataQuerySimple { DataModule = "IRLTEST", DataTable = lTable, Type = DbDataQueryType.SelectSimple };
                lQuery.Fields.Add(new DbDataField { Name = "CONTENT", DataTable = lTable });
                // The id value is a script expression that evaluates to 2.
                lQuery.IdFields.Add(new DbDataField { Name = "ID", DataTable = lTable, Value = new DataExpression("2") });
                TaskLog lLog = new TaskLog();
                // An error logged in advance lets the assertions show that the load adds none:
                // exactly one error remains and there are no exceptions.
                lLog.AddTaskError(TaskResult.TaskResultCriticality.Error, "caller", "logged before the load");

                // The reference names the CONTENT column of the query result as the field to
                // deserialize, and the connection manager built over the application runs the
                // query.
                object lObject = InformationReferenceLoader.LoadReferedObject(new InformationReference { DataSourceKind = DataSourceKind.OleDbDataField, DataQuery = lQuery, DataFieldName = "CONTENT" }, typeof(TestSettings), lLog, null, new DbConnectionManager(lApplication));
                Assert.Single(lLog.TaskErrors);
                Assert.False(lLog.HasTaskExceptions());
                Assert.Equal(";", ((TestSettings)lObject).Delimiter);
            }
            finally
            {
                // Dropped in finally so the table is removed even when an assertion fails, using
                // backquoted identifier quoting.
                DatabaseTests.Rows("DROP TABLE `" + lTable + "`");
            }
        }

        [Fact]
        public void ConfigurationLoaderFillsSettingsAndTemplateFromTheDictionary()
        {
            // Type names qualified with the test assembly, placed in the dictionary's class-name
            // attributes for the loader to resolve.
            string lSettingsClass = typeof(TestSettings).FullName + ", alrorio.Tests";
            string lTemplateClass = typeof(TestTemplate).FullName + ", alrorio.Tests";
            // Declares entity t.table with the template class and one format, csv, whose settings
            // class is TestSettings.
            DictionaryTests.OpenDictionary lDictionary = DictionaryTests.LoadTestLibrary(
                "<businessEntityDictionary xmlns='http://www.w3.org/2001/galdevio.xsd'><businessEntity id='t.table' name='table' templateClassName='" + lTemplateClass + "'>"
                + "<format name='csv' settingsClassName='" + lSettingsClass + "' /></businessEntity></businessEntityDictionary>");
            // The settings as the docBird editor stores them: DocumentFile with the settings in the data string.
            InformationConfigurationStatement lStatement = new InformationConfigurationStatement
            {
                InformationBusinessEntityId = "t.table",
                InformationFormatId = "csv",
                SettingsDefinitionReference = new InformationReference { DataSourceKind = DataSourceKind.DocumentFile, DataString = SettingsXml(";") },
                TemplateDefinitionReference = new InformationReference { DataSourceKind = DataSourceKind.SimpleDataString, DataString = "<TestTemplate><Title>Orders</Title></TestTemplate>" }
            };
            TaskLog lLog = new TaskLog();

            // The classes come from the dictionary entry that matches the statement's entity and
            // format ids, and each loaded object is stored on the statement.
            InformationConfigurationLoader.LoadSettingsObject(lLog, lStatement, lDictionary);
            InformationConfigurationLoader.LoadTemplateObject(lLog, lStatement, lDictionary);
            Assert.False(lLog.HasTaskErrorsOrExceptions());
            Assert.Equal(";", ((TestSettings)lStatement.SettingsDefinitionObject).Delimiter);
            Assert.Equal("Orders", ((TestTemplate)lStatement.TemplateDefinitionObject).Title);

            // xls is not declared in the dictionary, so the settings load logs an error and the
            // object set by the earlier csv load is cleared to null.
            lStatement.InformationFormatId = "xls";
            InformationConfigurationLoader.LoadSettingsObject(lLog, lStatement, lDictionary);
            Assert.True(lLog.HasTaskErrors());
            Assert.Null(lStatement.SettingsDefinitionObject);
        }
    }
}
