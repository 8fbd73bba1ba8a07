/*
 * Tests ApplicationManager against a temporary copy of the sample instance folder. CopySample
 * copies every file of 002_alrorio/example/sample into a new folder. When ENTERPRISE_TEST_OLEDB is
 * set, CopySample also rewrites the VALUE attributes of settings/sample.xml. Each test then edits
 * XML files in its copy, starts a manager on it and checks what was loaded, logged or written. The
 * manager always runs in Normal runtime mode with platform data read from the copy's own files.
 * Each test deletes its folder as its last step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using alrorio.application;
using draretra.data;
using draretra.system.tasks;
using Xunit;

namespace alrorio.Tests
{
    public class ApplicationManagerTests
    {
        /// <summary>
        /// LoadSettings is listed first, then LoadPlatformInfo_Local, so platform information comes
        /// from files in the folder. Start uses this list, and so do tests that call the longer
        /// constructor themselves.
        /// </summary>
        private static readonly List<ApplicationManager.ApplicationLoadingMode> LocalModes = new List<ApplicationManager.ApplicationLoadingMode>
            { ApplicationManager.ApplicationLoadingMode.LoadSettings, ApplicationManager.ApplicationLoadingMode.LoadPlatformInfo_Local };

        // A temporary copy of the sample instance folder, its connection string set to the test database.
        private static string CopySample([CallerFilePath] string aSourceFilePath = "")
        {
            // CallerFilePath sets aSourceFilePath to this source file's path when the code is
            // compiled, so the sample is found whatever the working directory is. For example, the
            // folder tests/alrorio.Tests plus two ".." steps leads to the repository root, and
            // 002_alrorio/example/sample is found under it.
            string lSample = Path.Combine(Path.GetDirectoryName(aSourceFilePath), "..", "..", "002_alrorio", "example", "sample");
            // The GUID in "N" form is 32 hex digits with no hyphens, so each call gets a folder of
            // its own under the temp path.
            string lFolder = Path.Combine(Path.GetTempPath(), "am_" + Guid.NewGuid().ToString("N"));
            foreach (string tFile in Directory.GetFiles(lSample, "*", SearchOption.AllDirectories))
            {
                // GetRelativePath keeps the sample's layout, so sample/settings/sample.xml becomes
                // lFolder/settings/sample.xml. CreateDirectory does nothing when the folder
                // already exists. File.Copy without overwrite is enough because the folder is new.
                string lTarget = Path.Combine(lFolder, Path.GetRelativePath(lSample, tFile));
                Directory.CreateDirectory(Path.GetDirectoryName(lTarget));
                File.Copy(tFile, lTarget);
            }
            // When the variable is unset, the copy keeps the settings shipped with the sample.
            // When it is set, the regex replaces every VALUE="..." attribute in sample.xml with
            // the variable's text, whatever element holds it.
            string lConnection = Environment.GetEnvironmentVariable("ENTERPRISE_TEST_OLEDB");
            string lSettings = Path.Combine(lFolder, "settings", "sample.xml");
            if (lConnection != null)
            {
                File.WriteAllText(lSettings, Regex.Replace(File.ReadAllText(lSettings), "VALUE=\"[^\"]*\"", "VALUE=\"" + lConnection + "\""));
            }
            return lFolder;
        }

        /// <summary>
        /// Uses the short constructor, which takes only the loading modes, the folder and the
        /// runtime mode. Callers learn whether the start succeeded from IsLoadCompleted and
        /// TaskLog, not from an exception.
        /// </summary>
        private static ApplicationManager Start(string aFolder)
        {
            ApplicationManager lManager = new ApplicationManager(LocalModes, aFolder, ApplicationManager.RuntimeMode.Normal);
            lManager.Start();
            return lManager;
        }

        /// <summary>
        /// Checks one loaded sample across many lookups. The checks cover names, URLs, folders,
        /// languages, credentials, settings and connection strings, and the test ends with the
        /// trace file that End writes.
        /// </summary>
        [Fact]
        public void SampleInstanceLoadsAnswersItsLookUpsAndWritesItsTrace()
        {
            string lFolder = CopySample();
            string lPlatform = Path.Combine(lFolder, "data", "platform.xml");
            // Emptying the FULLURL of the resources entry in platform.xml sets up the later check
            // that an empty URL comes back as "".
            File.WriteAllText(lPlatform, File.ReadAllText(lPlatform).Replace("<FULLURL>http://127.0.0.1/resources</FULLURL>", "<FULLURL></FULLURL>"));
            List<DataSourceKind> lKinds = new List<DataSourceKind> { DataSourceKind.DefaultFile };
            // This constructor also takes the instance kind and the dictionary loading sources.
            // Assert.Same below checks that the manager keeps this same list object, not a copy.
            ApplicationManager lManager = new ApplicationManager(ApplicationManager.ApplicationInstanceKind.Local, LocalModes, lFolder, ApplicationManager.RuntimeMode.Normal, lKinds);
            lManager.Start();

            Assert.True(lManager.IsLoadCompleted);
            // Any warning fails the test here too, not just errors or exceptions.
            Assert.False(lManager.TaskLog.HasTaskErrorsOrExceptionsOrWarnings());
            Assert.Same(lKinds, lManager.DictionaryLoadingSources);
            Assert.Equal("SAMPLE", lManager.ApplicationInstanceName);
            Assert.Equal(ApplicationManager.ApplicationExecutionLevel.Development, lManager.ExecutionLevel);
            // The execution level name is the one-letter code "D", the same kind of code as the
            // "p" that GetExecutionLevel maps to Production in the last test.
            Assert.Equal("D", lManager.GetExecutionLevelName());
            Assert.Equal("http://127.0.0.1/connect/", lManager.GetApplicationModuleInstanceUrl("CONNECT_ASP"));
            Assert.Equal("", lManager.GetApplicationModuleInstanceUrl("RESOURCES_COM"));   // an empty FULLURL
            Assert.Equal("/srv/sample/extractor/", lManager.GetApplicationModuleInstanceFolder("EXTRACTOR"));
            // The path segment "Extractor" is expected to find the module named EXTRACTOR, so the
            // lookup by path ignores case.
            Assert.Equal("EXTRACTOR", lManager.GetApplicationModuleFromPath("/site/Extractor/page").NAME);
            Assert.Equal(new[] { "en-US", "fr-FR" }, lManager.GetApplicationModuleLanguages(lManager.GetApplicationModule("CONNECT_ASP")).Select(l => l.UICULTURE));
            Assert.Equal(1, lManager.GetCredential("Portal").DomainId);
            Assert.Equal("Jet1", lManager.GetLocalUISetting("sol_1").Theme);
            Assert.Equal("sample", lManager.GetDomainLocalUISetting(null).Id);
            Assert.Equal(25, lManager.GetEmailServerSettings("smtp").Port);
            // Only the start of the string is checked, because ENTERPRISE_TEST_OLEDB may replace
            // the rest. OleDbConnection accepts only a provider starting with MSDASQL.
            Assert.StartsWith("Provider=MSDASQL;", lManager.GetDataModuleInstanceStringConnection("enterprise", DataModuleInstance.ConnectionStringKind.OleDb));
            // The repository path is built under the copy and ends with the platform's separator,
            // so the expected value uses Path.DirectorySeparatorChar.
            Assert.Equal(Path.Combine(lFolder, "documents") + Path.DirectorySeparatorChar, lManager.GetDataModuleInstancePath("DOCUMENTS"));
            // A backslash path still yields an instance name on any platform. For C:\work\data\,
            // the expected name is work, the folder above data.
            Assert.Equal("work", new DataModuleInstance("DOCUMENTS", @"C:\work\data\").GetInstanceName());   // a Windows repository path

            // A module instance without a URL gives the page under "/", every time.
            Assert.Equal("http://127.0.0.1/connect/SignIn.aspx", lManager.GetApplicationServiceUrl(ApplicationManager.ApplicationService.CONNECT_LOGIN, ""));
            // A non-empty argument is appended after "?" to the service page's URL.
            Assert.Equal("http://127.0.0.1/connect/SignIn.aspx?ReturnUrl=x", lManager.GetApplicationServiceUrl(ApplicationManager.ApplicationService.CONNECT_LOGIN, "ReturnUrl=x"));
            // FULLURL is changed on the live module instance without a reload, so later calls must
            // read it afresh.
            lManager.GetApplicationModuleInstance("CONNECT_ASP").FULLURL = "";
            Assert.Equal("/SignIn.aspx", lManager.GetApplicationServiceUrl(ApplicationManager.ApplicationService.CONNECT_LOGIN, ""));
            // Asked twice, the service URL must still be "/SignIn.aspx": the second call adds no
            // prefix.
            Assert.Equal("/SignIn.aspx", lManager.GetApplicationServiceUrl(ApplicationManager.ApplicationService.CONNECT_LOGIN, ""));

            // An exception logged under the EXTRACTOR source must appear in the trace. End with
            // Completed must write that trace to logs/trace_sample.xml with a Completed status
            // attribute.
            lManager.AddException(new InvalidOperationException("sample failure"), "EXTRACTOR");
            lManager.End(Task.TaskExecutionStatus.Completed);
            string lTrace = File.ReadAllText(Path.Combine(lFolder, "logs", "trace_sample.xml"));
            Assert.Contains("sample failure", lTrace);
            Assert.Contains("status=\"Completed\"", lTrace);
            Directory.Delete(lFolder, true);
        }

        /// <summary>
        /// Removes a required element from configuration.xml and expects a validation error instead
        /// of a completed load.
        /// </summary>
        [Fact]
        public void ConfigurationWithoutARequiredElementGivesAnError()
        {
            string lFolder = CopySample();
            string lConfiguration = Path.Combine(lFolder, "settings", "configuration.xml");
            // With Singleline, "." also matches line breaks, so an element spread over several
            // lines is removed. Because ".*" is greedy, everything up to the last closing tag is
            // removed too.
            File.WriteAllText(lConfiguration, Regex.Replace(File.ReadAllText(lConfiguration), "<PLATFORMDIRECTORY.*</PLATFORMDIRECTORY>", "", RegexOptions.Singleline));

            ApplicationManager lManager = Start(lFolder);

            Assert.False(lManager.IsLoadCompleted);
            // Single fails if there are zero errors or more than one, so the validation error must
            // be the only one logged.
            Assert.Equal("A validation error has occured when loading the platform configuration", lManager.TaskLog.TaskErrors.Single().Title.GetLabel());
            Directory.Delete(lFolder, true);
        }

        [Fact]
        public void SettingsFileFallsBackToTheMachineFileInTheSettingsFolder()
        {
            // No USER file, no settings PATH element, no logs PATH attribute.
            string lFolder = CopySample();
            string lConfiguration = Path.Combine(lFolder, "settings", "configuration.xml");
            // Three edits are made. The logs directory loses its PATH attribute. The USER entry
            // names a user with no file while a MACHINE entry names sample. The settings PATH
            // element is removed. The checks below show the fallbacks used.
            File.WriteAllText(lConfiguration, File.ReadAllText(lConfiguration)
                .Replace("<PLATFORMDIRECTORY PATH=\"$WORKINGFOLDER$logs\">", "<PLATFORMDIRECTORY>")
                .Replace("<USER>sample</USER>", "<USER>nobody</USER><MACHINE>sample</MACHINE>")
                .Replace("<PATH>$WORKINGFOLDER$settings</PATH>", ""));

            ApplicationManager lManager = Start(lFolder);

            Assert.True(lManager.IsLoadCompleted);
            // The fallback folders end with "/" rather than the platform separator, for example
            // <copy>/settings/ and <copy>/logs/.
            Assert.Equal(Path.Combine(lFolder, "settings") + "/", lManager.GetSettingsFolderPath());
            Assert.Equal(Path.Combine(lFolder, "logs") + "/", lManager.GetLogsFolderPath());
            // Finding ENTERPRISE and the smtp port shows that the settings were read from the
            // machine file.
            Assert.NotNull(lManager.GetDataModuleInstanceWithName("ENTERPRISE"));
            Assert.Equal(25, lManager.GetEmailServerSettings("smtp").Port);
            Directory.Delete(lFolder, true);
        }

        [Fact]
        public void ExportedPlatformInformationLoadsBackTheSameModulesAndInstance()
        {
            string lFolder = CopySample();
            ApplicationManager lManager = Start(lFolder);
            string lOriginal = File.ReadAllText(Path.Combine(lFolder, "data", "platform.xml"));
            // The added XWSREGISTRY row has ID 1, name REGISTRY and a URL. It makes the exported
            // file differ from the original, and the reload must bring it back.
            lManager.PlatformDataset.Tables["XWSREGISTRY"].Rows.Add(1L, "REGISTRY", "http://127.0.0.1/ws/");

            // The export writes data/platform.xml of the copy; the file is compared before and
            // after.
            Assert.False(lManager.ExportPlatformInformation().HasTaskErrorsOrExceptions());
            Assert.NotEqual(lOriginal, File.ReadAllText(Path.Combine(lFolder, "data", "platform.xml")));
            // A second manager on the same folder reads the exported file, not the original.
            ApplicationManager lReloaded = Start(lFolder);

            Assert.True(lReloaded.IsLoadCompleted);
            // Module names and execution paths are compared in order, so the export must also keep
            // the row order.
            Assert.Equal(lManager.PlatformDataset.APPLICATIONMODULE.Select(m => m.NAME + m.EXECUTIONPATH), lReloaded.PlatformDataset.APPLICATIONMODULE.Select(m => m.NAME + m.EXECUTIONPATH));
            Assert.Equal("SAMPLE", lReloaded.PlatformDataset.APPLICATIONINSTANCE.Single().NAME);
            Assert.Equal(ApplicationManager.ApplicationExecutionLevel.Development, lReloaded.ExecutionLevel);
            Assert.Equal(2, lReloaded.PlatformDataset.Tables["APPLICATIONINSTANCE_APPLICATIONLANGUAGE"].Rows.Count);
            Assert.Equal("http://127.0.0.1/ws/", Assert.Single(lReloaded.PlatformDataset.Tables["XWSREGISTRY"].Rows.Cast<System.Data.DataRow>())["URL"]);
            // For each of three modules, the URL and the number of languages must survive the
            // round trip.
            foreach (string tName in new[] { "CONNECT_ASP", "RESOURCES_COM", "EXTRACTOR" })
            {
                Assert.Equal(lManager.GetApplicationModuleInstanceUrl(tName), lReloaded.GetApplicationModuleInstanceUrl(tName));
                Assert.Equal(lManager.GetApplicationModuleLanguages(lManager.GetApplicationModule(tName)).Length, lReloaded.GetApplicationModuleLanguages(lReloaded.GetApplicationModule(tName)).Length);
            }
            Directory.Delete(lFolder, true);
        }

        [Fact]
        public void ModuleLibrariesListedWithSpacesAreEachLoaded()
        {
            string lFolder = CopySample();
            Directory.CreateDirectory(Path.Combine(lFolder, "libraries"));
            // core.dkmx lists two libraries, built with DictionaryTests helpers. Tests.xml points
            // at the alrorio.Tests assembly. Lost.xml points at lost.dll, which is not in the
            // copy.
            File.WriteAllText(Path.Combine(lFolder, "libraries", "core.dkmx"), DictionaryTests.Central(DictionaryTests.Library("Tests.xml", "alrorio.Tests", "none.dll"), DictionaryTests.Library("Lost.xml", "lost", "lost.dll")));
            string lPlatform = Path.Combine(lFolder, "data", "platform.xml");
            // The space after the comma checks that each listed name is trimmed before it is
            // looked up.
            File.WriteAllText(lPlatform, File.ReadAllText(lPlatform).Replace("<BUSINESSLIBRARYSTRING></BUSINESSLIBRARYSTRING>", "<BUSINESSLIBRARYSTRING>Tests.xml, Lost.xml</BUSINESSLIBRARYSTRING>"));

            // The library sources are LocalFile, then DefaultFile.
            ApplicationManager lManager = new ApplicationManager(ApplicationManager.ApplicationInstanceKind.Local, LocalModes, lFolder, ApplicationManager.RuntimeMode.Normal, new List<DataSourceKind> { DataSourceKind.LocalFile, DataSourceKind.DefaultFile });
            lManager.Start();

            // Tests.xml loads from its assembly; the second, " Lost.xml" trimmed, is looked for and told missing.
            Assert.Contains("Lost.xml", Assert.Single(lManager.TaskLog.TaskWarnings).Title.GetLabel());
            Directory.Delete(lFolder, true);
        }

        [Fact]
        public void TextHtmlPasswordsAndExecutionLevelCodes()
        {
            // ConvertToHtml writes the space and "<" as numeric character references: 32 and 60
            // are their character codes.
            Assert.Equal("a&#32;b&#60;1", new ApplicationManager(LocalModes, Path.GetTempPath(), ApplicationManager.RuntimeMode.Normal).ConvertToHtml("a b<1"));
            string lPassword = ApplicationManager.GetRandomPassword(16);
            Assert.Equal(16, lPassword.Length);
            Assert.True(lPassword.All(char.IsLetterOrDigit));
            // Two 16-character passwords are expected to differ, which holds unless the generator
            // repeats itself.
            Assert.NotEqual(lPassword, ApplicationManager.GetRandomPassword(16));
            Assert.Equal(ApplicationManager.ApplicationExecutionLevel.Production, ApplicationManager.GetExecutionLevel("p"));
            // An unknown code such as "x" gives None rather than an exception.
            Assert.Equal(ApplicationManager.ApplicationExecutionLevel.None, ApplicationManager.GetExecutionLevel("x"));
        }
    }
}
