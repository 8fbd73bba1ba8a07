/*
 * Runs visitor behaviour against a session built on a temporary copy of the sample instance. The
 * tests cover per-user rules with fallback to parent sections and a default, available modules and
 * services, URL and section helpers, and UI culture choice. They also cover saved selections and
 * settings, and the resolution of contact definitions into distinct recipients. Each test opens
 * its own session through OpenSession, which copies files, starts the application manager and
 * fills the session dataset; OpenVisitor then defines a visitor on it. Copied folders are recorded
 * so Dispose can delete them after the test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using alrorio.application;
using alrorio.data.session;
using alrorio.session;
using draretra.data.database;
using draretra.system.tracking;
using Xunit;

namespace alrorio.Tests
{
    public class VisitorTests : IDisposable
    {
        /// <summary>
        /// Every temporary instance folder created by OpenSession. xUnit builds a new class
        /// instance per test and disposes it afterwards, so each test's folders are removed.
        /// </summary>
        private readonly List<string> myFolders = new List<string>();

        public void Dispose()
        {
            myFolders.ForEach(f => Directory.Delete(f, true));
        }

        // A session on a temporary copy of the sample instance; user 7 (ann@sample.example, en-US)
        // may not view RESOURCES_COM, and user 8 (bob, of the customer domain PARTNER) has no rule.
        // Workgroup 3 (Sales) holds both, workgroup 4 (Support) bob alone.
        private SessionManager OpenSession(bool aIsPlatformLoaded = true, [CallerFilePath] string aSourceFilePath = "")
        {
            // CallerFilePath supplies the path of this source file, so the sample folder is found
            // relative to the source tree whatever the working directory is.
            string lSample = Path.Combine(Path.GetDirectoryName(aSourceFilePath), "..", "..", "002_alrorio", "example", "sample");
            string lFolder = Path.Combine(Path.GetTempPath(), "vis_" + Guid.NewGuid().ToString("N"));
            myFolders.Add(lFolder);
            // Every sample file is copied with its relative layout kept, so tests can edit
            // settings and write visitor files without touching the sample.
            foreach (string tFile in Directory.GetFiles(lSample, "*", SearchOption.AllDirectories))
            {
                string lTarget = Path.Combine(lFolder, Path.GetRelativePath(lSample, tFile));
                Directory.CreateDirectory(Path.GetDirectoryName(lTarget));
                File.Copy(tFile, lTarget);
            }
            string lSettings = Path.Combine(lFolder, "settings", "sample.xml");
            // When ENTERPRISE_TEST_OLEDB is set, every VALUE attribute in the copied settings file
            // is replaced with that connection string. Otherwise the sample's values stay as they
            // are.
            string lConnection = Environment.GetEnvironmentVariable("ENTERPRISE_TEST_OLEDB");
            if (lConnection != null)
                File.WriteAllText(lSettings, Regex.Replace(File.ReadAllText(lSettings), "VALUE=\"[^\"]*\"", "VALUE=\"" + lConnection + "\""));
            List<ApplicationManager.ApplicationLoadingMode> lModes = new List<ApplicationManager.ApplicationLoadingMode> { ApplicationManager.ApplicationLoadingMode.LoadSettings };
            // LoadSettings is always requested. Local platform info is added unless the caller
            // passes false, which the stand-alone test does.
            if (aIsPlatformLoaded)
                lModes.Add(ApplicationManager.ApplicationLoadingMode.LoadPlatformInfo_Local);
            ApplicationManager lManager = new ApplicationManager(lModes, lFolder, ApplicationManager.RuntimeMode.Normal);
            lManager.Start();
            // The session is built only after Start has completed loading, which this assertion
            // enforces.
            Assert.True(lManager.IsLoadCompleted);

            SessionManager lSession = new SessionManager(lManager);
            SessionDataset lData = lSession.SessionDataset;
            // Rows.Add fills columns by position, so each value list must follow the table's
            // column order. Domain 2 has a value in its last column where domain 1 has null, and
            // the tests later see user 8 as a customer-domain user.
            lData.PLATFORMDOMAIN.Rows.Add(1L, "SAMPLE", "sample.example", null);
            lData.PLATFORMDOMAIN.Rows.Add(2L, "PARTNER", "partner.example", 5L);
            // User 7 fills the fifth column with en-US and leaves the sixth null, and user 8 does
            // the reverse with EN. The culture test relies on this difference.
            lData.PLATFORMUSER.Rows.Add(7L, 1L, "ann", "STANDARD", "en-US", null);
            lData.PLATFORMUSER.Rows.Add(8L, 2L, "bob", "STANDARD", null, "EN");
            // Columns: owner, kind, name, CREATE, DELETE, DUPLICATE, EDIT, EXPORT, FULLEDIT, IMPORT, SEARCH, VIEW.
            lData.PLATFORMUSERRULE.Rows.Add(7L, "Section", "RESOURCES_COM", null, null, null, "'TRUE'", null, null, null, null, "'FALSE'");
            // User 7 has two contacts, but the contact tests expect that user to resolve to one
            // address, the office one.
            AddContact(lData, 7L, "Ann office", true, "ann@sample.example");
            AddContact(lData, 7L, "Ann home", false, "ann@home.example");
            AddContact(lData, 8L, "Bob", true, "bob@partner.example");
            // Workgroup membership below gives workgroup 3 two members and workgroup 4 one, which
            // the contact expectations count on.
            lData.PLATFORMUSERWORKGROUP.Rows.Add(3L, "Sales");
            lData.PLATFORMUSERWORKGROUP.Rows.Add(4L, "Support");
            // Columns: member user, workgroup.
            lData.PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTO.Rows.Add(7L, 3L);
            lData.PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTO.Rows.Add(8L, 3L);
            lData.PLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTO.Rows.Add(8L, 4L);
            return lSession;
        }

        private static void AddContact(SessionDataset aData, long aUserId, string aName, bool aIsPrimary, string aEmail)
        {
            // The typed row is created detached from the table, its columns are set by name, and
            // it joins the table only through Rows.Add.
            SessionDataset.PLATFORMUSERCONTACTRow lContact = aData.PLATFORMUSERCONTACT.NewPLATFORMUSERCONTACTRow();
            lContact.PLATFORMUSER_ID = aUserId;
            lContact.NAME = aName;
            lContact.ISPRIMARY = aIsPrimary;
            lContact.CONTACT_EMAILADDRESS = aEmail;
            aData.PLATFORMUSERCONTACT.Rows.Add(lContact);
        }

        // The visitor of a user, its information defined, current and logged in its session.
        private static Visitor OpenVisitor(SessionManager aSession, long aUserId)
        {
            // Single throws unless exactly one user has the id, so only 7 and 8 can be opened. The
            // password and token strings are fixed test values.
            Visitor lVisitor = new Visitor(aSession.SessionDataset.PLATFORMUSER.Single(u => u.ID == aUserId), "secret", "token", aSession);
            lVisitor.DefineInformation();
            aSession.CurrentVisitor = lVisitor;
            aSession.LogVisitor = lVisitor;
            return lVisitor;
        }

        private static string VisitorFile(SessionManager aSession, string aName)
        {
            // Visitor files are looked for under Visitors/7 in the settings folder, so this helper
            // only serves user 7.
            return Path.Combine(aSession.ApplicationManager.GetSettingsFolderPath(), "Visitors", "7", aName);
        }

        [Fact]
        public void VisitorOfAUserDefinesItsRulesModulesAndServices()
        {
            SessionManager lSession = OpenSession();
            Visitor lVisitor = OpenVisitor(lSession, 7);

            Assert.Equal("ann@sample.example", lVisitor.CompleteLogin);
            Assert.Equal(UserKind.Standard, lVisitor.UserKind);
            Assert.Equal(UserDomainKind.Internal, lVisitor.UserDomainKind);
            // User 7's own rule row sets two rights, yet four rules are counted, so the count
            // includes rules from other sources as well.
            Assert.Equal(4, lVisitor.GetRules().Count);
            Assert.Equal(new[] { "CONNECT_ASP", "EXTRACTOR" }, lVisitor.AvailableApplicationModules.Select(m => m.Name));
            // Index 1 is EXTRACTOR, by the order asserted just above.
            VisitorApplicationModule lExtractor = lVisitor.AvailableApplicationModules[1];
            Assert.Equal("http://127.0.0.1/extractor/", lExtractor.Url);
            Assert.Equal("EXTRACTOR_HELP", lExtractor.SubModules.Single().Name);
            Assert.Equal(new[] { "CONNECT_ASP", "EXTRACTOR" }, lVisitor.AvailablePlatformServices.Keys.Cast<string>().OrderBy(k => k));
            // EXTRACTOR is given Customer visibility in the platform dataset before user 8 is
            // defined, so it appears among that customer visitor's services.
            lSession.ApplicationManager.PlatformDataset.APPLICATIONMODULE.Single(m => m.NAME == "EXTRACTOR")["VISIBILITY"] = "Customer";
            Visitor lCustomer = OpenVisitor(lSession, 8);   // defined before it is made current
            Assert.Equal(UserDomainKind.Customer, lCustomer.UserDomainKind);
            Assert.Contains("EXTRACTOR", lCustomer.AvailablePlatformServices.Keys.Cast<string>());

            // Making the root permission's script 'FALSE' and defining again empties both the
            // module list and the service list, so both depend on that root right.
            lSession.ApplicationManager.PlatformDataset.PERMISSION.Single(p => p.ENTITYNAME == ".")["DEFINITIONSCRIPT"] = "'FALSE'";
            lVisitor.DefineInformation();   // the root View right is lost
            Assert.Empty(lVisitor.AvailableApplicationModules);
            Assert.Empty(lVisitor.AvailablePlatformServices);
        }

        [Fact]
        public void VisitorOfAStandAloneInstanceDefinesItsInformationAgain()
        {
            // Without local platform info, one module is available, and that stays so after
            // defining information a second time.
            Visitor lVisitor = OpenVisitor(OpenSession(false), 7);

            lVisitor.DefineInformation();
            Assert.Single(lVisitor.AvailableApplicationModules);
        }

        [Fact]
        public void MissingRightFallsBackToTheParentSectionThenToTheDefault()
        {
            Visitor lVisitor = OpenVisitor(OpenSession(), 7);

            Assert.False(lVisitor.GetRuleValue("Section", "RESOURCES_COM$NEWS$LIST", "View"));   // RESOURCES_COM, denied to ann
            // The single-string form is the kind, then '|', then the section and action joined by
            // '$'.
            Assert.True(lVisitor.GetRuleValue("Section|RESOURCES_COM$Edit"));
            Assert.True(lVisitor.GetRuleValue("Section", "UNKNOWN$PAGE", "View"));   // the default "."
            Assert.False(lVisitor.GetRuleValue("Entity", "CLIENTS", "View"));   // no default for this kind
            // SetRuleValue changes the in-memory default, and the next lookup sees it without
            // redefining information.
            lVisitor.SetRuleValue("Section", ".", "View", false);
            Assert.False(lVisitor.GetRuleValue("Section|UNKNOWN$View"));
            Assert.True(lVisitor.GetRuleValue("Section", "EXTRACTOR$TABLES", "View"));   // the parent's rule, not the default
            Assert.True(lVisitor.GetRuleValue("Section|EXTRACTOR$TABLES$View"));   // the action follows the last "$"
        }

        [Fact]
        public void NavigationAndUrlHelpersOnTheSampleModules()
        {
            Visitor lVisitor = OpenVisitor(OpenSession(), 7);
            ApplicationInformation lPages = lVisitor.SessionManager.ApplicationManager.ApplicationInformation;

            // A URL under a module without sub-modules matches that module.
            Assert.Equal("CONNECT_ASP", lVisitor.GetApplicationModuleOfUrl("http://127.0.0.1/connect/x.aspx").Name);
            // URL matching ignores case, as the mixed-case path to the help sub-module shows.
            Assert.Equal("EXTRACTOR_HELP", lVisitor.GetApplicationModuleOfUrl("http://127.0.0.1/Extractor/Help/").Name);
            Assert.Null(lVisitor.GetApplicationModuleOfUrl("http://127.0.0.1/extractor/tables/"));   // a module with sub-modules matches only through them
            // Lookup by name ignores case too.
            Assert.Equal("http://127.0.0.1/extractor/help/", lVisitor.GetApplicationModuleWithName("extractor_help").Url);
            // The path segments after the module URL, up to the main page, become upper-case
            // section names joined by '$'.
            string lSection = lVisitor.GetCompleteSectionNameOfUrl("http://127.0.0.1/extractor/tables/list/" + lPages.ApplicationMainPage);
            Assert.Equal("EXTRACTOR$TABLES$LIST", lSection);
            // Level 1 keeps the first two names, here the same as the upper section. The section
            // name is the first part, or the whole name when it has no '$'.
            Assert.Equal("EXTRACTOR$TABLES", lVisitor.GetCompleteSectionNameOfLevel(lSection, 1));
            Assert.Equal("EXTRACTOR$TABLES", lVisitor.GetCompleteSectionNameOfUpSection(lSection));
            Assert.Equal("EXTRACTOR", lVisitor.GetSectionNameOfCompleteSectionName(lSection));
            Assert.Equal("EXTRACTOR", lVisitor.GetSectionNameOfCompleteSectionName("EXTRACTOR"));
            // Empty parts keep their separators, so five parts give four '$', and the result is
            // upper-cased.
            Assert.Equal("DOCS$$$$X", lVisitor.GetCompleteSectionPageName("docs", "", "", "", "x"));
            // Going back, the section names become lower-case path segments under the module URL,
            // without the main page.
            Assert.Equal("http://127.0.0.1/extractor/tables/list/", lVisitor.GetUrlOfCompleteSectionName(lSection));
            // For Login the login page sits at the module's root URL. For Default the connection
            // page replaces the file name in the given URL's own folder.
            Assert.Equal("http://127.0.0.1/connect/" + lPages.ApplicationLoginPage, lVisitor.GetUrlOfPageWithKind(PageKind.Login, "http://127.0.0.1/connect/a/b.aspx"));
            Assert.Equal("http://127.0.0.1/connect/a/" + lPages.ApplicationConnectionPage, lVisitor.GetUrlOfPageWithKind(PageKind.Default, "http://127.0.0.1/connect/a/b.aspx"));
            // Page-kind detection ignores case, and a page of no special kind counts as Standard.
            Assert.Equal(PageKind.Login, lVisitor.GetPageKindOfUrl("http://127.0.0.1/connect/" + lPages.ApplicationLoginPage.ToLower()));
            Assert.Equal(PageKind.Standard, lVisitor.GetPageKindOfUrl("http://127.0.0.1/connect/a/b.aspx"));
        }

        [Fact]
        public void UICultureComesFromTheUserThenTheModuleAndIsChanged()
        {
            // ChangeUICulture sets the culture of the running thread, so the original is restored
            // in finally to keep it from leaking into later tests on that thread.
            CultureInfo lThreadCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Visitor lVisitor = OpenVisitor(OpenSession(), 7);
                VisitorApplicationModule lConnect = lVisitor.GetApplicationModuleWithName("CONNECT_ASP");
                VisitorApplicationModule lExtractor = lVisitor.GetApplicationModuleWithName("EXTRACTOR");

                lVisitor.Navigation.CurrentApplicationModule = lConnect;
                // The languages listed follow the current module, set on the line above.
                Assert.Equal(new[] { "en-US", "fr-FR" }, lVisitor.GetAvailableLanguages().Select(l => l.UICULTURE));
                // Availability checks ignore case.
                Assert.True(lVisitor.IsUICultureAvailable("EN-us"));
                Assert.False(lVisitor.IsUICultureAvailable("de-DE"));
                lVisitor.DefineUICulture(lConnect);
                Assert.Equal("en-US", lVisitor.Settings.GetSettingsObjectValue("$", "UICulture"));   // the user's, before the instance's fr-FR

                lVisitor.DefineUICulture(lExtractor);   // EXTRACTOR speaks French only, whatever the current module
                Assert.Equal("fr-FR", lVisitor.Navigation.UICulture);
                Assert.Equal("en-US", lVisitor.Settings.GetSettingsObjectValue("$", "UICulture"));   // the module's fallback is not the user's

                // Changing the culture sets the thread's UI culture and writes the setting into
                // the visitor's settings.xml, as checked below.
                lVisitor.ChangeUICulture("fr-FR");
                Assert.Equal("fr-FR", Thread.CurrentThread.CurrentUICulture.Name);
                lVisitor.DefineUICulture(lConnect);   // the module's setting outranks "$"
                Assert.Equal("fr-FR", lVisitor.Settings.GetSettingsObjectValue("$", "UICulture"));
                Assert.Contains("UICulture", File.ReadAllText(VisitorFile(lVisitor.SessionManager, "settings.xml")));

                Visitor lBob = OpenVisitor(lVisitor.SessionManager, 8);   // a default culture, no default UI culture
                lBob.DefineUICulture(null);
                Assert.Equal("fr-FR", lBob.Settings.GetSettingsObjectValue("$", "UICulture"));   // the instance's
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = lThreadCulture;
            }
        }

        [Fact]
        public void SelectionsAreSavedAndLoadedBackWithTheirIds()
        {
            SessionManager lSession = OpenSession();
            // The module is renamed to mixed case before the visitor is opened, and the lookups
            // below still find it with other cases.
            lSession.ApplicationManager.PlatformDataset.APPLICATIONMODULE.Single(m => m.NAME == "EXTRACTOR").NAME = "Extractor";
            Visitor lVisitor = OpenVisitor(lSession, 7);
            lVisitor.Navigation.CurrentApplicationModule = lVisitor.GetApplicationModuleWithName("EXTRACTOR_HELP");
            // Ids are name and value pairs. AddSelectionObject returns the object, so its label
            // can be set in the same statement.
            lVisitor.AddSelectionObject("Client", new[] { new[] { "ID", "42" }, new[] { "CODE", "C1" } }).Label = "Client 42";
            lVisitor.AddSelectionObject("Order");
            // Selection names ignore case.
            Assert.True(lVisitor.IsSelectionObjectExists("CLIENT"));

            Assert.True(lVisitor.Selection.Save());
            Assert.True(File.Exists(VisitorFile(lSession, "Selection.xml")));
            // A fresh VisitorSelection replaces the in-memory one, so everything asserted
            // afterwards comes from the saved file.
            lVisitor.Selection = new VisitorSelection(lVisitor);
            TaskLog lLoadLog = lVisitor.Selection.Load();
            Assert.False(lLoadLog.HasTaskExceptions());
            Assert.Equal(TaskResult.TaskResultLevel.Ok, lLoadLog.ResultLevel);

            // Id values are read by id name, in either case of the object name.
            Assert.Equal("42", lVisitor.GetSelectionObjectIdValue("client", "ID"));
            Assert.Equal("C1", lVisitor.GetSelectionObjectIdValue("Client", "CODE"));
            Assert.Equal("Client 42", lVisitor.GetSelectionObject("Client").Label);
            Assert.True(lVisitor.IsSelectionObjectExists("Order"));
        }

        [Fact]
        public void SettingsAreSavedAndLoadedBack()
        {
            SessionManager lSession = OpenSession();
            lSession.ApplicationManager.PlatformDataset.APPLICATIONMODULE.Single(m => m.NAME == "EXTRACTOR").NAME = "Extractor";
            Visitor lVisitor = OpenVisitor(lSession, 7);
            lVisitor.Navigation.CurrentApplicationModule = lVisitor.GetApplicationModuleWithName("EXTRACTOR_HELP");
            // Added while EXTRACTOR_HELP is current, the setting is found under extractor, its
            // parent module, and not under CONNECT_ASP.
            lVisitor.AddSettingsObject("Columns", "ID;NAME");
            Assert.True(lVisitor.IsSettingsObjectExists("extractor", "columns"));
            Assert.False(lVisitor.IsSettingsObjectExists("CONNECT_ASP", "Columns"));
            lVisitor.Settings.AddSettingsObject("SESSION", "Theme", "dark");
            Assert.True(lVisitor.Settings.IsSettingObjectExists("theme"));   // found in SESSION, as GetSettingsObjectWithName finds it

            // Save reports success as a bool and writes settings.xml under the user's visitor
            // folder.
            Assert.True(lVisitor.Settings.Save());
            Assert.True(File.Exists(VisitorFile(lSession, "settings.xml")));
            // A fresh VisitorSettings means the value checked next can only have come from the
            // file.
            lVisitor.Settings = new VisitorSettings(lVisitor);
            Assert.False(lVisitor.Settings.Load().HasTaskExceptions());

            Assert.Equal("ID;NAME", lVisitor.GetSettingsObjectValue("Columns"));
        }

        [Fact]
        public void UnreadableSelectionAndSettingsFilesAreReportedNotThrown()
        {
            SessionManager lSession = OpenSession();
            Visitor lVisitor = OpenVisitor(lSession, 7);
            Directory.CreateDirectory(Path.GetDirectoryName(VisitorFile(lSession, "settings.xml")));
            // The settings file holds an unclosed element and the selection file plain text, so
            // neither parses.
            File.WriteAllText(VisitorFile(lSession, "settings.xml"), "<visitor.ApplicationModule ID=\"7\">");
            File.WriteAllText(VisitorFile(lSession, "Selection.xml"), "not xml");

            TaskLog lSettingsLog = lVisitor.Settings.Load();
            TaskLog lSelectionLog = lVisitor.Selection.Load();

            // The failures carry different criticalities, Error for settings and Fatal for
            // selection. Both set the log level to Error, both are returned rather than thrown,
            // and nothing is loaded.
            Assert.Equal(TaskResult.TaskResultCriticality.Error, lSettingsLog.TaskExceptions.Single().Criticality);
            Assert.Equal(TaskResult.TaskResultLevel.Error, lSettingsLog.ResultLevel);
            Assert.Equal(TaskResult.TaskResultCriticality.Fatal, lSelectionLog.TaskExceptions.Single().Criticality);
            Assert.Equal(TaskResult.TaskResultLevel.Error, lSelectionLog.ResultLevel);
            Assert.Empty(lVisitor.Settings.GetSettingsObjects());
            Assert.Empty(lVisitor.Selection.GetSelectionObjects());
        }

        [Fact]
        public void ContactRecipientsOfEachDefinitionKind()
        {
            SessionManager lSession = OpenSession();
            // Contact ids come from the dataset after the rows are added, so Bob's id is read here
            // instead of being assumed.
            long lBobContactId = lSession.SessionDataset.PLATFORMUSERCONTACT.Single(c => c.NAME == "Bob").ID;
            // Names and emails are quoted script literals, while ids are plain text. The Domain
            // definition with a non-numeric id resolves to nobody.
            List<UserContact> lDefinitions = new List<UserContact>
            {
                new UserContact { Kind = UserContactKind.Contact, Id = lBobContactId.ToString() },
                new UserContact { Kind = UserContactKind.Contact, Name = "'ann OFFICE'" },
                new UserContact { Kind = UserContactKind.User, Id = "7" },
                new UserContact { Kind = UserContactKind.User, Name = "BOB" },
                new UserContact { Kind = UserContactKind.UserWorkgroup, Id = "3" },
                new UserContact { Kind = UserContactKind.UserWorkgroup, Name = "support" },
                new UserContact { Kind = UserContactKind.Domain, Name = "partner" },
                new UserContact { Kind = UserContactKind.Domain, Id = "x" },
                new UserContact { Kind = UserContactKind.Custom, Name = "'Desk'", Email = "'desk@sample.example'" },
            };

            UserContactDirectoryManager lDirectory = new UserContactDirectoryManager(lSession);

            // Each definition alone, then all together: a contact comes once.
            Assert.Equal(new[] { "bob", "ann", "ann", "bob", "ann bob", "bob", "bob", "", "desk" },
                lDefinitions.Select(d => string.Join(" ", lDirectory.GetDistinctBasicUserContacts(new List<UserContact> { d }, lSession.ScriptInterpreter, new TaskLog()).Select(c => c.Email.Split('@')[0]))));
            List<UserContact> lContacts = lDirectory.GetDistinctBasicUserContacts(lDefinitions, lSession.ScriptInterpreter, new TaskLog());
            // Together the nine definitions collapse to three addresses, in order of first
            // appearance; the repeats of users 8 and 7 are dropped.
            Assert.Equal(new[] { "bob@partner.example", "ann@sample.example", "desk@sample.example" }, lContacts.Select(c => c.Email));
            // Contacts reached through users keep their user id, while the custom one has -1.
            Assert.Equal(new long[] { 8, 7, -1 }, lContacts.Select(c => c.UserId));
            Assert.Equal(UserContactKind.Custom, lContacts.Last().Kind);
            // The quoted name is evaluated, so the stored name has no quotes.
            Assert.Equal("Desk", lContacts.Last().Name);
            Assert.All(lContacts.Take(2), c => Assert.Equal(UserContactKind.Contact, c.Kind));
        }

        [Fact]
        public void ContactDefinitionsFromADatabaseQuery()
        {
            SessionManager lSession = OpenSession();
            // Row one has only a user id and row two only a workgroup id.
            string lTable = DatabaseTests.NewTable(new List<string>(), "USER_ID BIGINT NULL, USERWORKGROUP_ID BIGINT NULL", new object[] { 7, null }, new object[] { null, 3 });
            try
            {
                DbDataQuerySimple lQuery = new DbDataQuerySimple { DataModule = "ENTERPRISE", DataTable = lTable };
                lQuery.Fields.Add(new DbDataField { Name = "USER_ID" });
                lQuery.Fields.Add(new DbDataField { Name = "USERWORKGROUP_ID" });
                UserContactDirectoryManager lDirectory = new UserContactDirectoryManager(lSession);

                // With kind User, the user-id row yields a User definition and the workgroup-id
                // row a UserWorkgroup one. With kind Domain these columns give nothing.
                List<UserContact> lDefinitions = lDirectory.GetUserContactsFromDbQuery(UserContactKind.User, lQuery);

                Assert.Equal(new[] { UserContactKind.User, UserContactKind.UserWorkgroup }, lDefinitions.Select(d => d.Kind));
                Assert.Equal(new[] { "7", "3" }, lDefinitions.Select(d => d.Id));
                Assert.Equal(7, lDefinitions[0].UserId);
                Assert.Empty(lDirectory.GetUserContactsFromDbQuery(UserContactKind.Domain, lQuery));
                Assert.Equal(new[] { "ann@sample.example", "bob@partner.example" }, lDirectory.GetDistinctBasicUserContacts(lDefinitions, lSession.ScriptInterpreter, new TaskLog()).Select(c => c.Email));   // user 7, then workgroup 3 less ann
            }
            finally
            {
                // The table is dropped in finally, so a failed assertion does not leave it in the
                // database.
                DatabaseTests.Rows("DROP TABLE `" + lTable + "`");
            }
        }
    }
}
