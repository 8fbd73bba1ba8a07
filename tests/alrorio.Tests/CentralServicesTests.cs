/*
 * Runs ApplicationManager, the dictionaries and the generated service clients against a
 * CentralServicesServer that is started once for the class. ServerFixture starts it, points the
 * four endpoint URLs in Properties.Settings.Default at it, and hands out temporary copies of the
 * sample folder. On Dispose, the fixture stops the server and deletes every copy. The endpoint
 * settings are process-wide, which is why the class sits in the CentralServices collection. Each
 * test loads a manager through Load, or calls a client in its Async or Begin/End form and parses
 * the XML answer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using alrorio.application;
using alrorio.business.dictionaries;
using alrorio.business.libraries;
using alrorio.data.versioning;
using draretra.business.libraries;
using draretra.business.objects;
using draretra.business.services;
using draretra.data;
using draretra.system.tracking;
using CentralServices;
using Xunit;
using Ent = alrorio.ENT_CentralInformationService;
using Ptf = alrorio.PTF_CentralInformationService;
using PtfDictionary = alrorio.PTF_CentralDictionaryService;
using Swh = alrorio.SWH_CentralService;

namespace alrorio.Tests
{
    /// <summary>
    /// A3 and D1 against the central services stand-in, started once on a free port; the four
    /// endpoint settings point at it, so every test that uses them stays in this class.
    /// </summary>
    [Collection("CentralServices")]
    public class CentralServicesTests : IClassFixture<CentralServicesTests.ServerFixture>
    {
        #region Fixture
        /// <summary>The stand-in on 127.0.0.1 and the temporary copies of the sample folder.</summary>
        public class ServerFixture : IDisposable
        {
            /// <summary>
            /// Every copy handed out is recorded here so that Dispose can delete it. The lock keeps
            /// Add correct if CopySample is called from more than one thread.
            /// </summary>
            private readonly List<string> myFolders = new List<string>();

            /// <summary>Starts the stand-in and points the endpoint settings at it.</summary>
            public ServerFixture()
            {
                // The server is started before the settings are written. Each setting is its
                // BaseUrl followed by a service name, for example BaseUrl +
                // "PTF_CentralInformationService".
                Server.Start(0);
                Properties.Settings.Default.PTF_CentralInformationServiceUrl = Server.BaseUrl + "PTF_CentralInformationService";
                Properties.Settings.Default.PTF_CentralDictionaryServiceUrl = Server.BaseUrl + "PTF_CentralDictionaryService";
                Properties.Settings.Default.ENT_CentralInformationServiceUrl = Server.BaseUrl + "ENT_CentralInformationService";
                Properties.Settings.Default.SWH_CentralServiceUrl = Server.BaseUrl + "SWH_CentralService";
            }

            /// <summary>Gets the running stand-in.</summary>
            public CentralServicesServer Server { get; } = new CentralServicesServer();

            /// <summary>Copies 002_alrorio/example/sample/ to a new temporary folder.</summary>
            public string CopySample()
            {
                // Climbs from the test output folder until a folder holding Enterprise.sln is
                // found. If no such file exists, GetDirectoryName eventually returns null and
                // Path.Combine throws.
                string lRoot = AppContext.BaseDirectory;
                while (!File.Exists(Path.Combine(lRoot, "Enterprise.sln")))
                {
                    lRoot = Path.GetDirectoryName(lRoot);
                }
                string lSample = Path.Combine(lRoot, "002_alrorio", "example", "sample");
                // The "central_" prefix keeps these copies apart from the "am_" copies made by
                // ApplicationManagerTests.
                string lFolder = Path.Combine(Path.GetTempPath(), "central_" + Guid.NewGuid().ToString("N"));
                foreach (string tFile in Directory.GetFiles(lSample, "*", SearchOption.AllDirectories))
                {
                    string lTarget = Path.Combine(lFolder, Path.GetRelativePath(lSample, tFile));
                    Directory.CreateDirectory(Path.GetDirectoryName(lTarget));
                    File.Copy(tFile, lTarget);
                }
                lock (myFolders)
                {
                    myFolders.Add(lFolder);
                }
                return lFolder;
            }

            /// <summary>Stops the stand-in and deletes the copies.</summary>
            public void Dispose()
            {
                Server.Stop();
                // Runs once, after every test of the class, and deletes each copy with its
                // subfolders.
                myFolders.ForEach(f => Directory.Delete(f, true));
            }
        }

        private readonly ServerFixture myFixture;

        /// <summary>
        /// xUnit passes the same fixture instance to every test of the class, so all tests share
        /// one server and its recorded requests.
        /// </summary>
        public CentralServicesTests(ServerFixture aFixture)
        {
            myFixture = aFixture;
        }
        #endregion

        #region ApplicationManager
        [Fact]
        public void SampleInstanceLoadsTheSameFromTheCentralServiceAsFromItsFile()
        {
            string lFolder = myFixture.CopySample();
            // The same copy is loaded twice, once from the service and once from
            // data/platform.xml.
            ApplicationManager lCentral = Load(lFolder, ApplicationManager.ApplicationLoadingMode.LoadPlatformInfo_Central);
            ApplicationManager lLocal = Load(lFolder, ApplicationManager.ApplicationLoadingMode.LoadPlatformInfo_Local);

            Assert.True(lCentral.IsLoadCompleted);
            Assert.Equal("SAMPLE", lCentral.PlatformDataset.APPLICATIONINSTANCE.Single().NAME);
            Assert.Equal(4, lCentral.PlatformDataset.APPLICATIONMODULE.Count);
            // GetXml must match exactly, so the service must send the same tables and rows in the
            // same order as the file.
            Assert.Equal(lLocal.PlatformDataset.GetXml(), lCentral.PlatformDataset.GetXml());
        }

        [Fact]
        public void AnInstanceUnknownToTheServiceStopsTheLoadWithTheServiceError()
        {
            string lFolder = myFixture.CopySample();
            string lConfiguration = Path.Combine(lFolder, "settings", "configuration.xml");
            // Renames the instance in configuration.xml to NOWHERE, a name the server does not
            // know.
            File.WriteAllText(lConfiguration, File.ReadAllText(lConfiguration).Replace("NAME=\"SAMPLE\"", "NAME=\"NOWHERE\""));

            ApplicationManager lManager = Load(lFolder, ApplicationManager.ApplicationLoadingMode.LoadPlatformInfo_Central);

            Assert.False(lManager.IsLoadCompleted);
            Assert.Equal(0, lManager.PlatformDataset.APPLICATIONINSTANCE.Count);
            // The error must carry the service name as its Source and the unknown name in its
            // title.
            Assert.Contains(lManager.TaskLog.TaskErrors, e => e.Source == "PTF_CentralInformationService" && e.Title.GetLabel().Contains("NOWHERE"));
        }

        [Fact]
        public void RefreshNewsNarrowsByLanguageGroupAndKeyWord()
        {
            ApplicationManager lManager = Load(myFixture.CopySample(), ApplicationManager.ApplicationLoadingMode.LoadPlatformInfo_Central);
            // The arguments give the visibility, the languages, the groups, the key words and a
            // limit of 10.
            lManager.RefreshNews(BusinessObjectVisibility.LibraryMethodOnly, new List<string> { "en" }, new List<string> { "Products" }, new List<string> { "release" }, 10);

            // Of the news of the impersonated domain 1 and of every domain (1, 2, 3): 2 is French, 3 is
            // of the group Platform without the key word.
            Assert.Equal("1", string.Join(",", lManager.BusinessDataset.NEWS.Rows.Cast<DataRow>().Select(r => r["ID"])));
        }

        [Fact]
        public void SWHModuleInformationNarrowsByModuleGroupAndOperatingSystem()
        {
            ApplicationManager lManager = Load(myFixture.CopySample(), ApplicationManager.ApplicationLoadingMode.LoadPlatformInfo_Central);
            // The call passes EUR, an empty list, the two module names, docBird and the Windows
            // operating system.
            SWHDataset lDataset = lManager.GetSWHModuleInformation("EUR", new List<string>(), new List<string> { "Extractor", "Extractor CLI" }, new List<string> { "docBird" }, new List<string> { "Windows" });

            // The last EUR build of each module, operating system, architecture and environment:
            // neither the Evolution Pack (module) nor the Linux CLI (operating system).
            Assert.Equal("2,3", string.Join(",", lDataset.Tables["XSWHAPPLICATIONMODULE"].Rows.Cast<DataRow>().Select(r => r["ID"])));
        }
        #endregion

        #region Dictionaries
        [Fact]
        public void DictionaryServiceGivesTheCentralDictionaryAndTheLibraryDictionaries()
        {
            TaskLog lTaskLog = new TaskLog();
            RuntimeCentralBusinessDictionary lDictionary = RuntimeCentralBusinessDictionary.Load(lTaskLog, new List<DataSourceKind> { DataSourceKind.WebService });

            // The default resource holds only the three core libraries.
            Assert.Contains("ExtractorBusinessDictionary.xml", lDictionary.GetBusinessLibraryIds());
            // The id is looked up in lowercase while the list holds
            // ExtractorBusinessDictionary.xml, so the lookup must ignore case.
            RuntimeDynamicBusinessLibrary lLibrary = new RuntimeDynamicBusinessLibrary(lDictionary.GetBusinessLibraryWithId("extractorbusinessdictionary.xml"));
            // The library is loaded from the CentralDictionary source alone and must then expose
            // one script word and one business task.
            TaskLog lLibraryTaskLog = lLibrary.Load(null, new List<DataSourceKind> { DataSourceKind.CentralDictionary });

            Assert.False(lTaskLog.HasTaskErrorsOrExceptionsOrWarnings() || lLibraryTaskLog.HasTaskErrorsOrExceptionsOrWarnings());
            Assert.Single(lLibrary.GetScriptWords());
            Assert.Equal("TransformTableFileToTableFile", Assert.Single(lLibrary.GetBusinessTasks()).Name);

            // A library file that fails to load is logged, and the central source still loads.
            string lFolder = myFixture.CopySample();
            BusinessLibrary lEntry = lDictionary.GetBusinessLibraryWithId("extractorbusinessdictionary.xml");
            // Text is written where the library file is expected, so the File source fails. The
            // load logs one exception, and CentralDictionary still supplies the script word.
            File.WriteAllText(Path.Combine(lFolder, lEntry.FileName), "not an assembly");
            RuntimeDynamicBusinessLibrary lAfterFile = new RuntimeDynamicBusinessLibrary(lEntry, lFolder);
            Assert.Single(lAfterFile.Load(null, new List<DataSourceKind> { DataSourceKind.File, DataSourceKind.CentralDictionary }).TaskExceptions);
            Assert.Single(lAfterFile.GetScriptWords());
        }
        #endregion

        #region Proxies
        [Fact]
        public async Task PlatformInformationClientAnswersInItsAsyncAndBeginEndForms()
        {
            Ptf.CentralInformationServiceClient lClient = new Ptf.CentralInformationServiceClient();
            // The event-based Async form is awaited through Completed. The Begin/End pair below
            // uses null for the callback and the state, and End blocks until the answer arrives.
            WebRequestResult lInstances = (await Completed<Ptf.GetInstanceInformationCompletedEventArgs>(
                h => lClient.GetInstanceInformationCompleted += h, () => lClient.GetInstanceInformationAsync("sample", "sample"))).Result;
            WebRequestResult lSession = lClient.EndGetSessionInformation(lClient.BeginGetSessionInformation(1, "sample", "sample", 1, null, null));
            lClient.Close();

            Assert.Equal(3, Rows(lInstances, "APPLICATIONINSTANCE").Count());
            // The expected LOGIN text includes its double quotes.
            Assert.Equal("\"guest@public\"", Rows(lSession, "PLATFORMUSER").Single().Element("LOGIN").Value);
        }

        [Fact]
        public async Task DictionaryClientAnswersInItsAsyncForm()
        {
            PtfDictionary.CentralDictionaryServiceClient lClient = new PtfDictionary.CentralDictionaryServiceClient();
            WebRequestResult lResult = (await Completed<PtfDictionary.GetBusinessTaskDictionaryCompletedEventArgs>(
                h => lClient.GetBusinessTaskDictionaryCompleted += h, () => lClient.GetBusinessTaskDictionaryAsync("", "", "ExtractorBusinessDictionary.xml"))).Result;
            lClient.Close();

            // The answer's root element must hold a single child, and that child's name attribute
            // is checked.
            Assert.Equal("TransformTableFileToTableFile", (string)XElement.Parse(lResult.Value).Elements().Single().Attribute("name"));
        }

        [Fact]
        public async Task EnterpriseClientOpensASessionInItsAsyncFormAndReadsWithItsToken()
        {
            Ent.CentralInformationServiceClient lClient = new Ent.CentralInformationServiceClient();
            // OpenSession is called with domain 1, visitor, an empty third argument and -1. The
            // Value it returns is passed to GetDocuments as the token.
            string lToken = (await Completed<Ent.OpenSessionCompletedEventArgs>(
                h => lClient.OpenSessionCompleted += h, () => lClient.OpenSessionAsync(1, "visitor", "", -1))).Result.Value;
            WebRequestResult lDocuments = lClient.EndGetDocuments(lClient.BeginGetDocuments(1, "visitor", lToken, 0, BusinessObjectVisibility.LibraryMethodOnly, new string[0], new string[0], new string[0], null, null));
            lClient.Close();

            Assert.Equal(2, Rows(lDocuments, "DOCUMENT").Count());
        }

        [Fact]
        public async Task VersioningRequestsReachTheUpdateService()
        {
            Swh.CentralServiceClient lClient = new Swh.CentralServiceClient();
            // The unique instance name lets the test find its own request among everything the
            // shared server has recorded.
            Swh.PlatformUpdateRequest lRequest = new Swh.PlatformUpdateRequest { ModuleId = 1, PlatformModuleName = "Portal", PlatformModuleInstanceName = "portal-" + Guid.NewGuid().ToString("N"),
                AssemblyVersion = "3.4.1.0", ProductKind = Swh.ProductKind.Platform, UpdateLevel = Swh.UpdateLevel.Major, OperatingSystems = new[] { Swh.ModuleOperatingSystem.Windows } };
            WebRequestResult lRequested = (await Completed<Swh.RequestUpdateCompletedEventArgs>(
                h => lClient.RequestUpdateCompleted += h, () => lClient.RequestUpdateAsync("sample", "sample", new[] { lRequest }))).Result;
            WebRequestResult lVersions = lClient.EndGetLastPlatformVersions(lClient.BeginGetLastPlatformVersions("sample", "sample",
                new[] { new Swh.UpdateInformationRequest { PlatformModuleId = 1 } }, null, null));
            lClient.Close();

            Assert.Equal("1", lRequested.Value);
            draretra.versioning.PlatformUpdateRequest lRecorded = myFixture.Server.RecordedUpdateRequests.Single(r => r.PlatformModuleInstanceName == lRequest.PlatformModuleInstanceName);
            // The tuple compares five fields in one assertion. It checks that the client-side Swh
            // values arrived as the matching draretra.versioning values.
            Assert.Equal((1L, "Portal", "3.4.1.0", draretra.versioning.ProductKind.Platform, draretra.versioning.UpdateLevel.Major),
                (lRecorded.ModuleId, lRecorded.PlatformModuleName, lRecorded.AssemblyVersion, lRecorded.ProductKind, lRecorded.UpdateLevel));
            Assert.Equal(draretra.versioning.ModuleOperatingSystem.Windows, Assert.Single(lRecorded.OperatingSystems));
            // The Value holds the answer as DataContract XML. It is read back into client request
            // objects, whose NewVersion is then checked.
            Swh.UpdateInformationRequest[] lAnswers = (Swh.UpdateInformationRequest[])new DataContractSerializer(typeof(Swh.UpdateInformationRequest[]))
                .ReadObject(XmlReader.Create(new StringReader(lVersions.Value)));
            // 3.10.0 is later than 3.4.1.
            Assert.Equal("3.10.0", Assert.Single(lAnswers).NewVersion);
        }
        #endregion

        #region Helpers
        // Builds an ApplicationManager on a folder and loads it.
        private static ApplicationManager Load(string aFolder, ApplicationManager.ApplicationLoadingMode aMode)
        {
            // Only the one loading mode is given, without LoadSettings. Load is called instead of
            // Start.
            ApplicationManager lManager = new ApplicationManager(new List<ApplicationManager.ApplicationLoadingMode> { aMode }, aFolder, ApplicationManager.RuntimeMode.Normal);
            lManager.Load();
            return lManager;
        }

        // Starts an operation's Async form and waits for its Completed event.
        private static async Task<TArgs> Completed<TArgs>(Action<EventHandler<TArgs>> aSubscribe, Action aStart) where TArgs : AsyncCompletedEventArgs
        {
            // With RunContinuationsAsynchronously, the awaiting test does not resume inside the
            // event handler. TrySetResult ignores any second Completed event.
            TaskCompletionSource<TArgs> lCompleted = new TaskCompletionSource<TArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The handler is subscribed before the call starts, so an answer that comes back at
            // once is not missed.
            aSubscribe((s, e) => lCompleted.TrySetResult(e));
            aStart();
            // WaitAsync throws TimeoutException if the event has not fired within 30 seconds.
            return await lCompleted.Task.WaitAsync(TimeSpan.FromSeconds(30));
        }

        // The rows of a table of a service answer.
        private static IEnumerable<XElement> Rows(WebRequestResult aResult, string aTableName)
        {
            // Parses the answer's XML and returns the ROW elements under each root child with the
            // table's name. For example, "DOCUMENT" gives the rows of every DOCUMENT element.
            return XElement.Parse(aResult.Value).Elements(aTableName).Elements("ROW");
        }
        #endregion
    }
}
