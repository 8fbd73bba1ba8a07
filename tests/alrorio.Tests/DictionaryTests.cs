/*
 * Tests the business dictionaries. The central dictionary is loaded from its built-in resource or
 * from a core.dkmx file in a folder, and an optional schema check is tried. The dynamic dictionary
 * loads libraries by assembly name or as a file in a folder. Entity, task and script dictionaries
 * are built from one library or from the whole dictionary. OpenDictionary opens the map of loaded
 * libraries to the tests. LoadTestLibrary fills the test assembly's library with entities, tasks
 * and script words parsed from XML strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using alrorio.business.dictionaries;
using alrorio.business.libraries;
using draretra.business.libraries;
using draretra.data;
using draretra.system.script;
using draretra.system.tracking;
using Xunit;

namespace alrorio.Tests
{
    public class DictionaryTests
    {
        /// <summary>
        /// Every XML document built in these tests declares this namespace.
        /// </summary>
        private const string Ns = "http://www.w3.org/2001/galdevio.xsd";
        /// <summary>
        /// The library ids the central dictionary is expected to list, in this order, when it is
        /// loaded from its built-in resource.
        /// </summary>
        private static readonly string[] CoreIds = { "CoreBusinessDictionary.xml", "PlatformBusinessDictionary.xml", "SystemBusinessDictionary.xml" };

        /// <summary>The dynamic dictionary with its loaded libraries open to the tests.</summary>
        public class OpenDictionary : RuntimeDynamicBusinessDictionary
        {
            /// <summary>
            /// The central dictionary is parsed with the schema check on and no log.
            /// </summary>
            public OpenDictionary(params string[] someLibraries) : base(RuntimeCentralBusinessDictionary.LoadFromXmlString(Central(someLibraries), true, null)) { }
            /// <summary>
            /// The tests look up libraries with lower-case ids such as "tests.xml" for "Tests.xml",
            /// and an id that was never loaded gives null.
            /// </summary>
            public RuntimeDynamicBusinessLibrary GetLibrary(string aId) { return (RuntimeDynamicBusinessLibrary)myLoadedBusinessLibraries[aId]; }
        }

        public static string Central(params string[] someLibraries)
        {
            return "<centralBusinessDictionary xmlns='" + Ns + "'>" + string.Concat(someLibraries) + "</centralBusinessDictionary>";
        }

        public static string Library(string aId, string aAssembly, string aFileName)
        {
            // Values are put between single quotes without escaping, so ids and names must not
            // contain quotes or markup characters.
            return "<businessLibrary id='" + aId + "' name='" + aId + "' assembly='" + aAssembly + "' fileName='" + aFileName + "' />";
        }

        /// <summary>
        /// Loads a library of the test assembly into a dynamic dictionary and gives it the content of
        /// the entity, task and script dictionaries: the library's own resources cannot be named (hidden strings).
        /// </summary>
        public static OpenDictionary LoadTestLibrary(string aEntityXml, string aTaskXml = null, string aScriptXml = null)
        {
            // Tests.xml points at this test assembly and Other.xml at the alrorio assembly, and
            // both are loaded.
            OpenDictionary lDictionary = new OpenDictionary(Library("Tests.xml", "alrorio.Tests", "alrorio.Tests.dll"), Library("Other.xml", "alrorio", "alrorio.dll"));
            Assert.False(lDictionary.Load(null, null).HasTaskErrorsOrExceptionsOrWarnings());
            RuntimeDynamicBusinessLibrary lLibrary = lDictionary.GetLibrary("tests.xml");
            TaskLog lLog = new TaskLog();
            // The parsed entities are added to the list that GetBusinessEntities returns, which
            // the later dictionaries are expected to see as the library's own entities.
            lLibrary.GetBusinessEntities().AddRange(RuntimeBusinessEntityDictionary.LoadFromXmlString(aEntityXml, true, lLog).Entities);
            if (aTaskXml != null)
                lLibrary.GetBusinessTasks().AddRange(RuntimeBusinessTaskDictionary.LoadFromXmlString(aTaskXml, true, lLog).Tasks);
            if (aScriptXml != null)
                foreach (ScriptWord tWord in RuntimeScriptDictionary.LoadFromXmlString(aScriptXml, true, lLog).ScriptWords)
                {
                    // Each word is keyed by the library id together with its own name, and
                    // assigning through the indexer replaces a word that has the same key.
                    DynamicScriptWord lWord = new DynamicScriptWord(tWord, lLibrary.Id);
                    lLibrary.GetScriptWords()[lWord.Key] = lWord;
                }
            // A single log collects all three parses.
            Assert.False(lLog.HasTaskErrorsOrExceptionsOrWarnings());
            return lDictionary;
        }

        private static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dict_" + Guid.NewGuid().ToString("N"))).FullName;
        }

        [Fact]
        public void CentralDictionaryLoadsFromTheResourceThenFromTheLibraryFolder()
        {
            string lFolder = NewFolder();
            string lEmptyFolder = NewFolder();
            File.WriteAllText(Path.Combine(lFolder, "core.dkmx"), Central(Library("My.xml", "my", "my.dll")));
            // LocalFile comes first, so a core.dkmx file in the folder takes precedence over the
            // default source.
            List<DataSourceKind> lLocalFirst = new List<DataSourceKind> { DataSourceKind.LocalFile, DataSourceKind.DefaultFile };
            TaskLog lLog = new TaskLog();

            Assert.Equal(CoreIds, RuntimeCentralBusinessDictionary.Load(lLog).GetBusinessLibraryIds());
            Assert.Equal(new[] { "My.xml" }, RuntimeCentralBusinessDictionary.Load(lLog, lLocalFirst, lFolder).GetBusinessLibraryIds());
            // No core.dkmx in the folder: the next source is tried.
            Assert.Equal(CoreIds, RuntimeCentralBusinessDictionary.Load(lLog, lLocalFirst, lEmptyFolder).GetBusinessLibraryIds());
            Assert.False(lLog.HasTaskErrorsOrExceptionsOrWarnings());
            Directory.Delete(lFolder, true);
            Directory.Delete(lEmptyFolder, true);
        }

        [Fact]
        public void DocumentFailingItsSchemaGivesAnErrorWhenChecked()
        {
            string lNoId = Central("<businessLibrary name='NoId' />");
            TaskLog lLog = new TaskLog();

            // With the check on, a library without an id makes the load return null and log an
            // error; with the check off, the same text loads.
            Assert.Null(RuntimeCentralBusinessDictionary.LoadFromXmlString(lNoId, true, lLog));
            Assert.True(lLog.HasTaskErrors());
            Assert.Equal("NoId", RuntimeCentralBusinessDictionary.LoadFromXmlString(lNoId, false, null).BusinessLibraries[0].Name);
            Assert.Equal("A.xml", RuntimeCentralBusinessDictionary.LoadFromXmlString(Central(Library("A.xml", "a", "a.dll")), true, null).GetBusinessLibraryIds()[0]);
        }

        [Fact]
        public void DynamicDictionaryLoadsItsLibrariesAndReportsTheOnesNotFound()
        {
            string lFolder = NewFolder();
            // The test assembly is copied under the name filed.dll so that Filed.xml can only be
            // found as a file in the folder.
            File.Copy(typeof(DictionaryTests).Assembly.Location, Path.Combine(lFolder, "filed.dll"));
            OpenDictionary lDictionary = new OpenDictionary(Library("Tests.xml", "alrorio.Tests", "none.dll"), Library("Filed.xml", "filed", "filed.dll"), Library("Lost.xml", "lost", "lost.dll"));

            // Tests.xml is found by its assembly name, Filed.xml as a file of the folder.
            Assert.False(lDictionary.FullLoad(new List<string> { "TESTS.XML" }, null, null, lFolder).HasTaskErrorsOrExceptionsOrWarnings());
            // Load adds to what is already loaded. Filed.xml loads, while Lost.xml has no assembly
            // and produces exactly one warning that names it.
            TaskLog lLog = lDictionary.Load(new List<string> { "Filed.xml", "Lost.xml" }, null, null, lFolder);
            Assert.Contains("Lost.xml", Assert.Single(lLog.TaskWarnings).Title.GetLabel());
            Assert.NotNull(lDictionary.GetLibrary("tests.xml"));
            Assert.NotNull(lDictionary.GetLibrary("filed.xml"));

            // FullLoad replaces the loaded set, so Tests.xml from before is no longer there.
            lDictionary.FullLoad(new List<string> { "Filed.xml" }, null, null, lFolder);
            Assert.Null(lDictionary.GetLibrary("tests.xml"));
            Directory.Delete(lFolder, true);
        }

        [Fact]
        public void UnknownLibraryIdIsSkipped()
        {
            OpenDictionary lDictionary = new OpenDictionary(Library("Tests.xml", "alrorio.Tests", "none.dll"));
            // An id the central dictionary does not list is skipped without any warning, unlike
            // Lost.xml, which is listed but cannot be found.
            Assert.False(lDictionary.Load(new List<string> { "Unknown.xml" }, null).HasTaskErrorsOrExceptionsOrWarnings());
            Assert.Null(lDictionary.GetLibrary("unknown.xml"));
        }

        [Fact]
        public void LibraryXmlFilesOfEveryKindAreLookedForInTheFolderByDefault()
        {
            string lFolder = NewFolder();
            RuntimeDynamicBusinessLibrary lLibrary = new RuntimeDynamicBusinessLibrary(new BusinessLibrary { Id = "My.xml" }, lFolder);

            // The file names come from hidden strings, so the test cannot make the files: the first is missing.
            TaskResult lMissing = Assert.Single(lLibrary.LoadFromXmlFiles(null, lFolder).TaskExceptions);
            // The exception message names the exception type and a path directly under the folder,
            // with a trailing separator.
            Assert.Contains("FileNotFoundException", lMissing.Message);
            Assert.Contains(lFolder + Path.DirectorySeparatorChar, lMissing.Message);
            Directory.Delete(lFolder, true);
        }

        [Fact]
        public void DictionariesParseFromXmlAndBuildFromALibrary()
        {
            OpenDictionary lDictionary = LoadTestLibrary(
                "<businessEntityDictionary xmlns='" + Ns + "'><businessEntity id='t.order' name='order'><format name='csv' settingsClassName='S' /></businessEntity></businessEntityDictionary>",
                "<businessTaskDictionary xmlns='" + Ns + "'><businessTask name='import' className='Import' /><businessTask name='export' className='Export' /></businessTaskDictionary>",
                "<scriptDictionary xmlns='" + Ns + "'><scriptWord name='today'><script>'now'</script></scriptWord><scriptWord name='hidden' isBrowsable='false' /></scriptDictionary>");
            RuntimeDynamicBusinessLibrary lLibrary = lDictionary.GetLibrary("tests.xml");

            RuntimeScriptDictionary lScripts = new RuntimeScriptDictionary(lLibrary);
            Assert.Equal(new[] { "today", "hidden" }, lScripts.ScriptWords.Select(w => w.Name));
            // The built dictionary holds copies of the words, so changing a word here leaves the
            // library's word unchanged.
            lScripts.ScriptWords[0].Script = "changed";
            Assert.Equal("'now'", lLibrary.GetScriptWords()[new DynamicScriptWordKey("Tests.xml", "today")].Script);
            // With the last argument false, words marked isBrowsable='false' are left out; with
            // true, both words come back. Library ids are matched regardless of case.
            Assert.Equal(new[] { "today" }, new RuntimeScriptDictionary(lDictionary, null, false).ScriptWords.Select(w => w.Name));
            Assert.Equal(2, new RuntimeScriptDictionary(lDictionary, new List<string> { "TESTS.XML" }, true).ScriptWords.Count);

            Assert.Equal(new[] { "import", "export" }, new RuntimeBusinessTaskDictionary(lLibrary).Tasks.Select(t => t.Name));
            Assert.Empty(new RuntimeBusinessTaskDictionary(lDictionary, new List<string> { "Other.xml" }).Tasks);
            // A null id list covers all loaded libraries, and only one entity exists across them.
            // Format names are matched regardless of case.
            Assert.Equal("S", new RuntimeBusinessEntityDictionary(lDictionary, null).Entities.Single().GetFormatWithName("CSV").SettingsClassName);
            // The entity dictionary hands out the library's own entity instance, and lookup by id
            // ignores case.
            Assert.Same(lDictionary.GetBusinessEntityWithId("T.ORDER"), new RuntimeBusinessEntityDictionary(lLibrary).Entities[0]);
        }
    }
}
