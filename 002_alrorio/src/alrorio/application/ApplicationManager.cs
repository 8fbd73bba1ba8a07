/*
 * Loads and holds one application's runtime state from a single application folder: credentials,
 * data module connections and document folders, interface and mail server settings, platform
 * tables and business dictionaries. The constructor derives the folder paths and builds the trace
 * log, the central and loaded business dictionaries and the script interpreter. Start then runs
 * Load, and End closes the trace with a final status. Load validates the configuration, settings
 * and interface files, reads them into fields and hash tables, and fills the platform dataset from
 * a web service, a local XML file or one built-in module row. Most query methods only read what
 * Load stored, so before a load they return empty, null or default values.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml.Schema;
using System.Data.OleDb;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using System.Xml;
using System.Security.Cryptography;

using System.Text;
using System.ServiceModel;


using alrorio.database;

using draretra.data;
using draretra.system;
using draretra.system.tasks;
using draretra.system.tracking;

using alrorio.business.dictionaries;

using draretra.business.objects;
using draretra.business.services;

using alrorio.data.platform;
using alrorio.data.business;
using alrorio.data.versioning;

using draretra.system.script;

namespace alrorio.application
{
    public class ApplicationManager
    {
        #region Inner Class Credential

        /// <summary>
        /// A named login read from the ENTITY elements under xproject_credential in the
        /// configuration file. GetCredential looks entries up by Name; the platform, news and
        /// module catalogue requests use the entries named "Application" and "Portal".
        /// </summary>
        public class Credential
        {
            #region Members

            public String Name = "";
            public String Login = "";
            public string Password = "";
            /// <summary>
            /// Keeps -1 when the ENTITY has no DOMAINID attribute. Otherwise the value is parsed
            /// with Int64.Parse, so a non-numeric value makes the whole Load fail through its
            /// catch.
            /// </summary>
            public Int64 DomainId = -1;
            public String TokenValue = "";

            #endregion

            #region Constructor

            public Credential()
            {

            }

            #endregion

        }

        #endregion

        #region Enumerations

        /// <summary>
        /// GetExecutionLevel produces these values from a one-letter code. None is both the
        /// fallback for an unknown code and the value held until platform information sets the
        /// level.
        /// </summary>
        public enum ApplicationExecutionLevel
        {
            None = 0,
            Development = 1,
            OperationAcceptanceTesting = 2,
            UserAcceptanceTesting = 3,
            Production = 4,
            Demonstration = 5,
        }

        /// <summary>
        /// Set only by the four-argument constructor or the Kind property. Nothing else in this
        /// class reads it; loading behaviour is chosen by the loading modes instead.
        /// </summary>
        public enum ApplicationInstanceKind
        {
            Autonomous = 0,
            Central = 1,
            Local = 2,
        }

        /// <summary>
        /// Load tests LoadSettings on its own. It then tests LoadPlatformInfo_Central before
        /// LoadPlatformInfo_Local, so Central wins when both are listed. A list with neither, for
        /// example one holding only LoadPlatformInfo_Standard, takes the branch that builds a
        /// single standalone module row.
        /// </summary>
        public enum ApplicationLoadingMode
        {
            LoadSettings = 0,
            LoadPlatformInfo_Central = 1,
            LoadPlatformInfo_Local = 2,
            LoadPlatformInfo_Standard = 3,
        }

        /// <summary>
        /// Keys for GetApplicationServiceUrl. Three of them map to a fixed absolute address. Most
        /// of the others name a module and a page whose address is looked up in the platform
        /// tables. Values with no case there, such as SHOPPING_HOME, keep an empty module name.
        /// </summary>
        public enum ApplicationService
        {
            F4BSITE_COM = 0,
            F4BSITE_SERVICES = 1,
            S2FSITE_COM = 2,
            C2FSITE_COM = 3,
            VALRILIO_ORG = 4,
            IXLETEC_COM = 5,
            BDOSITE_COM = 6,
            BDOSITE_CONTACTUS = 7,
            BDOSITE_SERVICES = 8,
            BDOSITE_PRIVACY = 9,
            BDOSITE_ABOUT = 10,
            SEARCHRESULT = 11,
            CONNECT = 12,
            CONNECT_SIGNIN = 13,
            CONNECT_LOGIN = 14,
            CONNECT_LOSTLOGIN = 15,
            CONNECT_LOSTPASSWORD = 16,
            CONNECT_HELP = 17,
            MYACCOUNT_HOME = 18,
            MYACCOUNT_MAILBOX = 19,
            MYACCOUNT_EVENTS = 20,
            MYACCOUNT_ALIASCONNECT = 21,
            SUPPORT_HOME = 22,
            RESOURCES_NEWS = 23,
            RESOURCES_DOCUMENTS = 24,
            SHOPPING_HOME = 25,
            ADMIN = 26,
            VISUAL_SERVICES = 27,
        }

        /// <summary>
        /// Stored by the constructor and exposed through CurrentRuntimeMode; no code in this class
        /// branches on it.
        /// </summary>
        public enum RuntimeMode
        {
            Normal = 0,
            Debug = 1,
        }

        public enum UrlKind
        {
            Standard = 0,
            ASP = 1,
        }

        /// <summary>
        /// Signature of OnLoadCompleted; the sender passed is the manager whose load has just
        /// succeeded.
        /// </summary>
        public delegate void OnLoadCompletedEventHandler(object sender);

        #endregion

        #region Members

        public const int AUTHENTICATION_TIMEOUT = 30;

        /// <summary>
        /// Set to DateTime.Now.Ticks as a decimal string and also copied into the trace log's Id,
        /// so two managers built at the same clock reading share an id.
        /// </summary>
        private String myId = "";

        private ApplicationInstanceKind myKind = ApplicationInstanceKind.Autonomous;

        private LocalApplicationSettings myLocalApplicationSettings;

        private RuntimeMode myRuntimeMode = RuntimeMode.Normal;

        /// <summary>
        /// The constructor stores the caller's list object itself, so later changes the caller
        /// makes to that list are seen by the next Load.
        /// </summary>
        private List<ApplicationLoadingMode> myLoadingModes = new List<ApplicationLoadingMode>();

        /// <summary>
        /// May be null, which is the constructor default. It is passed unchanged to every
        /// dictionary load.
        /// </summary>
        private List<DataSourceKind> myDictionaryLoadingSources;

        /// <summary>
        /// -1 until Load parses SECURITYCODES. It selects domain-specific interface defaults and is
        /// sent with news requests.
        /// </summary>
        private Int64 myImpersonateDomainId = -1;

        /// <summary>
        /// Filled by Load from the configuration file; GetCredential returns the first entry with a
        /// matching Name.
        /// </summary>
        private List<Credential> myCredentials = new List<Credential>();

        private string myDomainName = "";

        /// <summary>
        /// After construction this path always ends with the platform directory separator, so the
        /// relative parts appended to it need no leading separator.
        /// </summary>
        private string myAppFolderPath = "";

        private string myAppConfigurationFilePath = "";

        private string myAppLibraryFolderPath = "";

        /// <summary>
        /// Never replaced, only cleared and refilled, so the PlatformDataset property returns the
        /// same object before and after each load.
        /// </summary>
        private PlatformDataset myLocalPlatformDataset = new PlatformDataset();

        private BusinessDataset myLocalBusinessDataset = new BusinessDataset();

        private string myServerInstanceName = "";

        private ApplicationManager.ApplicationExecutionLevel myExecutionLevel = ApplicationManager.ApplicationExecutionLevel.None;

        private string myApplicationInstanceName = "";

        private string myStandaloneApplicationModuleName = "";

        /// <summary>
        /// Kept for callers only; RefreshNews does not change it.
        /// </summary>
        private DateTime myLastDate_News = new DateTime();

        private string myProductName = "";

        private string myProductReleaseDate = "";

        private string myProductDescriptionUrl = "";

        private string myProductPurchaseUrl = "";

        private string myProductCopyrightLabel = "";

        /// <summary>
        /// Empty until Load runs with LoadSettings. It then holds the folder of the settings and
        /// interface-default files, ending with a separator.
        /// </summary>
        private String myModuleSettingsFolderPath = "";

        /// <summary>
        /// Text of the USER element; the first choice of file name prefix when the settings and
        /// interface-default files are looked up.
        /// </summary>
        private String myModuleSettingsFilePreffix = "";

        /// <summary>
        /// Text of the MACHINE element; the second choice of prefix, tried when no file with the
        /// USER prefix exists.
        /// </summary>
        private String myModuleSettingsDefaultFilePreffix = "";

        /// <summary>
        /// Set only when Load moves the trace file after reading the settings; otherwise it stays
        /// empty.
        /// </summary>
        private String myModuleLogsFolderPath = "";

        /// <summary>
        /// Foreground log created by the constructor. Start, End and AddException write to it. Load
        /// copies its own results here only when they contain errors, exceptions or warnings.
        /// </summary>
        private TaskLog myTaskLog;

        /// <summary>
        /// Reflects only the last Load: true when that load logged no error or exception.
        /// </summary>
        protected Boolean myIsLoadCompleted = false;

        /// <summary>
        /// Keyed by upper-cased name. It holds both database modules and document directories,
        /// which share this one key space.
        /// </summary>
        private Hashtable myLocalDataModuleInstances = new Hashtable();

        /// <summary>
        /// Keyed by the UISetting Id exactly as written in the file, with no case change, unlike
        /// the other two tables.
        /// </summary>
        private Hashtable myLocalUISettings = new Hashtable();

        /// <summary>
        /// Keyed by the upper-cased mail server Id, which makes GetEmailServerSettings
        /// case-insensitive.
        /// </summary>
        private Hashtable myLocalEmailServerSettings = new Hashtable();

        private Boolean myIsTrackingEnabled = true;

        private ScriptInterpreter myScriptInterpreter;

        /// <summary>
        /// Loaded once in the constructor from the dictionary sources and library folder; the
        /// loaded dictionary below is built on top of it.
        /// </summary>
        private RuntimeCentralBusinessDictionary myCentralBusinessDictionary;

        /// <summary>
        /// Starts from the central dictionary. Load adds the three core libraries, and platform
        /// loading then adds the libraries named by the application modules.
        /// </summary>
        private RuntimeDynamicBusinessDictionary myLoadedBusinessDictionary;

        /// <summary>
        /// Raised at the end of Load only when the load succeeded and a handler is attached.
        /// Handlers run synchronously on the thread that called Load.
        /// </summary>
        public event OnLoadCompletedEventHandler OnLoadCompleted;

        #endregion

        #region Constructor

        /// <summary>
        /// Hands all setup to the other constructor and sets the kind only afterwards, so the
        /// dictionaries and trace log are built while Kind is still Autonomous.
        /// </summary>
        public ApplicationManager(ApplicationInstanceKind aApplicationInstanceKind, List<ApplicationLoadingMode> someLoadingModes, string aAppFolderPath, RuntimeMode aRuntimeMode, List<DataSourceKind> someDataSourceKinds = null)
            : this(someLoadingModes, aAppFolderPath, aRuntimeMode, someDataSourceKinds)
        {
            myKind = aApplicationInstanceKind;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="someLoadingModes">Type de ressources à charger</param>
        /// <param name="aAppFolderPath">chemin d'accès à l'application</param>
        public ApplicationManager(List<ApplicationLoadingMode> someLoadingModes, string aAppFolderPath, RuntimeMode aRuntimeMode, List<DataSourceKind> someDictionaryLoadingSources = null)
        {
            // Initialisation de l'identifiant
            myId = (System.DateTime.Now).Ticks.ToString();

            // Modes de chargement ressources
            myLoadingModes = someLoadingModes;

            // Forces a trailing separator so the later concatenations produce one, e.g.
            // "C:\app" becomes "C:\app\" (on Windows). An empty string makes Substring throw here, so the
            // caller must pass a non-empty path.
            aAppFolderPath = (aAppFolderPath.Substring(aAppFolderPath.Length - 1, 1) == Path.DirectorySeparatorChar.ToString()) ? aAppFolderPath : aAppFolderPath + Path.DirectorySeparatorChar;

            // Application PATH
            myAppFolderPath = aAppFolderPath;
            // The folder already ends with the platform separator, so on Windows this yields a
            // mixed path such as "C:\app\settings/configuration.xml"; Windows file APIs accept
            // both separators.
            myAppConfigurationFilePath = aAppFolderPath + @"settings/configuration.xml";
            // Library folder from which the central dictionary here, and the loaded dictionary in
            // Load, read their files.
            myAppLibraryFolderPath = aAppFolderPath + @"libraries/";

            // Mode de fonctionnement
            myRuntimeMode = aRuntimeMode;

            // Initialisation de la date dernière des nouvelles
            LastDate_News = new DateTime();

            // Instance réferentiel si nécessaire
            myDictionaryLoadingSources = someDictionaryLoadingSources;

            // Récupération du nom du serveur local
            myServerInstanceName = System.Environment.MachineName.ToUpper();

            // Création de la trace fonctionnelle
            myTaskLog = new TaskLog(aAppFolderPath + @"logs/", "", TaskLog.LogMode.Foreground);
            // The trace log takes the manager's id, so its entries can be matched to this
            // instance.
            myTaskLog.Id = myId;
            // Sets the task's general properties before the central dictionary load, which
            // receives this same log.
            myTaskLog.Task_SetGeneralProperties(myId, @"Start", @"New RuntimeMasterManager instance");

            // Instance du réferentiel métier
            myCentralBusinessDictionary = RuntimeCentralBusinessDictionary.Load(myTaskLog, myDictionaryLoadingSources, myAppLibraryFolderPath);

            // Instance du référentiel chargé
            myLoadedBusinessDictionary = new RuntimeDynamicBusinessDictionary(myCentralBusinessDictionary);

            // Instance de l'interpréteur de script
            myScriptInterpreter = new ScriptInterpreter(myLoadedBusinessDictionary, null);
        }

        #endregion

        #region Properties

        public string Id
        {
            get { return myId; }
            set { myId = value; }
        }

        public ApplicationInstanceKind Kind
        {
            get { return myKind; }
            set { myKind = value; }
        }

        public RuntimeMode CurrentRuntimeMode
        {
            get { return myRuntimeMode; }
            set { myRuntimeMode = value; }
        }

        public List<ApplicationLoadingMode> LoadingModes
        {
            get { return myLoadingModes; }
            set { myLoadingModes = value; }
        }

        public List<DataSourceKind> DictionaryLoadingSources
        {
            get { return myDictionaryLoadingSources; }
            set { myDictionaryLoadingSources = value; }
        }

        public Int64 ImpersonateDomainId
        {
            get { return myImpersonateDomainId; }
            set { myImpersonateDomainId = value; }
        }

        public LocalApplicationSettings LocalApplicationSettings
        {
            get { return myLocalApplicationSettings; }
            set { myLocalApplicationSettings = value; }
        }

        public string DomainName
        {
            get { return myDomainName; }
            set { myDomainName = value; }
        }

        public string ApplicationFolderPath
        {
            get { return myAppFolderPath; }
        }

        public string ApplicationConfigurationFilePath
        {
            get { return myAppConfigurationFilePath; }
        }

        public string ApplicationLibraryFolderPath
        {
            get { return myAppLibraryFolderPath; }
        }

        public PlatformDataset PlatformDataset
        {
            get { return myLocalPlatformDataset; }
        }

        public BusinessDataset BusinessDataset
        {
            get { return myLocalBusinessDataset; }
        }

        public string ServerInstanceName
        {
            get { return myServerInstanceName; }
            set { myServerInstanceName = value; }
        }

        public ApplicationExecutionLevel ExecutionLevel
        {
            get { return myExecutionLevel; }
            set { myExecutionLevel = value; }
        }

        public string ApplicationInstanceName
        {
            get { return myApplicationInstanceName; }
            set { myApplicationInstanceName = value; }
        }

        public string StandaloneApplicationModuleName
        {
            get { return myStandaloneApplicationModuleName; }
            set { myStandaloneApplicationModuleName = value; }
        }

        public DateTime LastDate_News
        {
            get { return myLastDate_News; }
            set { myLastDate_News = value; }
        }

        public string ProductName
        {
            get { return myProductName; }
            set { myProductName = value; }
        }

        public string ProductReleaseDate
        {
            get { return myProductReleaseDate; }
            set { myProductReleaseDate = value; }
        }

        public string ProductDescriptionUrl
        {
            get { return myProductDescriptionUrl; }
            set { myProductDescriptionUrl = value; }
        }

        public string ProductPurchaseUrl
        {
            get { return myProductPurchaseUrl; }
            set { myProductPurchaseUrl = value; }
        }

        public string ProductCopyrightLabel
        {
            get { return myProductCopyrightLabel; }
            set { myProductCopyrightLabel = value; }
        }

        public TaskLog TaskLog
        {
            get { return myTaskLog; }
        }

        public Boolean IsLoadCompleted
        {
            get { return myIsLoadCompleted; }
        }

        public Boolean IsTrackingEnabled
        {
            get { return myIsTrackingEnabled; }
        }

        public RuntimeCentralBusinessDictionary CentralBusinessDictionary
        {
            get { return myCentralBusinessDictionary; }
        }

        public RuntimeDynamicBusinessDictionary LoadedBusinessDictionary
        {
            get { return myLoadedBusinessDictionary; }
        }

        public ScriptInterpreter ScriptInterpreter
        {
            get { return myScriptInterpreter; }
        }

        /// <summary>
        /// Names of the application's pages.
        /// </summary>
        public ApplicationInformation ApplicationInformation { get; } = new ApplicationInformation();

        #endregion

        #region Methods : Interface

        /// <summary>
        /// Writes an opening message, starts the trace task and records a checkpoint, then runs
        /// Load. The log that Load returns is not used here, because Load already copies any
        /// problems into the trace. Checkpoints are cleared afterwards only when the trace holds no
        /// error, exception or warning. A clean start therefore keeps just its messages, while a
        /// troubled one keeps the step-by-step checkpoints.
        /// </summary>
        public void Start()
        {
            // Ouverture de la trace fonctionnelle
            myTaskLog.AddTaskMessage(@"Application Start",
                TaskResult.TaskResultCriticality.Forced, "");

            // Execution du chargement
            myTaskLog.Task_Start();

            // Checkpoint de chargement
            myTaskLog.AddTaskCheckpoint(@"Start loading application settings",
                TaskResult.TaskResultCriticality.Forced, "");

            // Chargement des ressources
            Load();

            // Fermeture de la trace fonctionnelle
            if (myTaskLog.HasTaskErrorsOrExceptionsOrWarnings() == false)
            {
                myTaskLog.ClearTaskCheckpoints();
            }
        }

        /// <summary>
        /// Closes the trace task that Start opened. Any status other than the four named ones ends
        /// it with a plain stop.
        /// </summary>
        public void End(Task.TaskExecutionStatus aTaskExecutionStatus)
        {
            // Fermeture de la trace fonctionnelle
            switch (aTaskExecutionStatus)
            {
                case Task.TaskExecutionStatus.Completed:
                    myTaskLog.Task_Complete();
                    break;
                case Task.TaskExecutionStatus.StoppedByError:
                    myTaskLog.Task_StopByError();
                    break;
                case Task.TaskExecutionStatus.StoppedByException:
                    myTaskLog.Task_StopByException();
                    break;
                case Task.TaskExecutionStatus.StoppedByUser:
                    myTaskLog.Task_StopByUser();
                    break;
                default:
                    myTaskLog.Task_Stop();
                    break;
            }
        }

        /// <summary>
        /// Records the exception in the trace as critical, tagged with the given module name.
        /// </summary>
        public void AddException(Exception aException, string aApplicationModuleName)
        {
            myTaskLog.AddTaskException(aException,
                TaskResult.TaskResultCriticality.Critical,
                aApplicationModuleName);
        }

        /// <summary>
        /// Never returns null. A name with no match, including null, yields a fresh Credential with
        /// empty Login and Password and DomainId -1, so the web service calls then send empty
        /// credentials. When two entries share a name, the first one read from the configuration
        /// wins.
        /// </summary>
        public Credential GetCredential(string aName)
        {
            Credential aEmptyCredential = new Credential();
            aEmptyCredential.Name = "";
            return (from c in myCredentials where c.Name == aName select c).FirstOrDefault() ?? aEmptyCredential;
        }

        /// <summary>
        /// Removes first because Hashtable.Add throws on an existing key. A later instance whose
        /// name matches ignoring case replaces the earlier one. For example, a DIRECTORYDOCUMENT
        /// named "Docs" loaded after a DATAMODULE named "DOCS" replaces that module.
        /// </summary>
        public void AddDataModuleInstance(DataModuleInstance aDataModuleInstance)
        {
            RemoveDataModuleInstance(aDataModuleInstance.DataModuleName);

            myLocalDataModuleInstances.Add(aDataModuleInstance.DataModuleName.ToUpper(), aDataModuleInstance);
        }

        /// <summary>
        /// A name that is not present is ignored; a null name throws on ToUpper.
        /// </summary>
        public void RemoveDataModuleInstance(string aDataModuleName)
        {
            if (myLocalDataModuleInstances.Contains(aDataModuleName.ToUpper()) == true)
            {
                myLocalDataModuleInstances.Remove(aDataModuleName.ToUpper());
            }
        }

        /// <summary>
        /// Reads a one-letter code without regard to case: "p" gives Production and "V" gives
        /// Demonstration. Any other text, including longer words such as "PROD" and the empty
        /// string, gives None. A null argument throws on ToUpper.
        /// </summary>
        public static ApplicationExecutionLevel GetExecutionLevel(String aExecutionLevel)
        {
            switch (aExecutionLevel.ToUpper())
            {
                case "D": return ApplicationExecutionLevel.Development;
                case "U": return ApplicationExecutionLevel.UserAcceptanceTesting;
                case "O": return ApplicationExecutionLevel.OperationAcceptanceTesting;
                case "P": return ApplicationExecutionLevel.Production;
                case "V": return ApplicationExecutionLevel.Demonstration;
                default: return ApplicationExecutionLevel.None;
            }
        }

        /// <summary>
        /// Uses only the first APPLICATIONINSTANCE row; when the table has no rows it gives None.
        /// </summary>
        private ApplicationExecutionLevel PrivateGetExecutionLevel()
        {
            if (this.myLocalPlatformDataset != null)
            {
                if (this.myLocalPlatformDataset.APPLICATIONINSTANCE.Count > 0)
                {
                    return GetExecutionLevel(this.myLocalPlatformDataset.APPLICATIONINSTANCE[0].EXECUTIONLEVEL);
                }
            }

            return ApplicationExecutionLevel.None;
        }

        /// <summary>
        /// Returns the raw code stored in that first row, for example "P", not a name built from
        /// the enum; returns "" when no row is loaded.
        /// </summary>
        public string GetExecutionLevelName()
        {
            if (myLocalPlatformDataset != null)
            {
                if (myLocalPlatformDataset.APPLICATIONINSTANCE.Count > 0)
                {
                    return myLocalPlatformDataset.APPLICATIONINSTANCE[0].EXECUTIONLEVEL;
                }
            }

            return "";
        }

        /// <summary>
        /// Empty until Load has run with LoadSettings, since only that branch sets the folder.
        /// </summary>
        public string GetSettingsFolderPath()
        {
            return myModuleSettingsFolderPath;
        }

        /// <summary>
        /// The USER prefix stored by Load; empty when LoadSettings was not requested or the element
        /// is absent.
        /// </summary>
        public string GetSettingsFilePreffix()
        {
            return myModuleSettingsFilePreffix;
        }

        /// <summary>
        /// The MACHINE prefix stored by Load, with the same conditions as the USER prefix.
        /// </summary>
        public string GetSettingsDefaultFilePreffix()
        {
            return myModuleSettingsDefaultFilePreffix;
        }

        /// <summary>
        /// Empty unless Load moved the trace file, which happens only with LoadSettings and when no
        /// error or exception came before it.
        /// </summary>
        public string GetLogsFolderPath()
        {
            return this.myModuleLogsFolderPath;
        }

        /// <summary>
        /// Builds a local timestamp in year, month, day, hour, minute, second order. Every part
        /// after the year is padded to two digits. For example, month 3, day 9, hour 7, minute 5
        /// and second 0 add "0309070500" after a four-digit year, giving 14 digits in all.
        /// </summary>
        public string GetCurrentTimeStamp()
        {
            return DateTime.Now.Year +
                ((DateTime.Now.Month >= 10) ? DateTime.Now.Month.ToString() : @"0" + DateTime.Now.Month.ToString()) +
                ((DateTime.Now.Day < 10) ? @"0" + DateTime.Now.Day.ToString() : DateTime.Now.Day.ToString()) +
                ((DateTime.Now.Hour < 10) ? @"0" + DateTime.Now.Hour.ToString() : DateTime.Now.Hour.ToString()) +
                ((DateTime.Now.Minute < 10) ? @"0" + DateTime.Now.Minute.ToString() : DateTime.Now.Minute.ToString()) +
                ((DateTime.Now.Second < 10) ? @"0" + DateTime.Now.Second.ToString() : DateTime.Now.Second.ToString());
        }

        /// <summary>
        /// No trailing separator, unlike the folder it starts from: the result is the application
        /// folder followed by "temp".
        /// </summary>
        public string GetApplicationTempFolderPath()
        {
            return myAppFolderPath + @"temp";
        }

        /// <summary>
        /// Filters with a DataTable expression and doubles single quotes, so a name such as "A'B"
        /// becomes NAME='A''B'; null is treated as an empty name. Returns the first matching row,
        /// or null when nothing matches.
        /// </summary>
        public PlatformDataset.APPLICATIONMODULERow GetApplicationModule(String aApplicationModuleName)
        {
            if (this.myLocalPlatformDataset != null)
            {
                PlatformDataset.APPLICATIONMODULERow[] aRows = (PlatformDataset.APPLICATIONMODULERow[])
                    this.myLocalPlatformDataset.APPLICATIONMODULE.Select("NAME='" + (aApplicationModuleName ?? "").Replace("'", "''") + "'");

                if (aRows.Length > 0)
                {
                    return aRows[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Joins modules to their instances and those instances to application instances. It keeps
        /// only the pairs where the application instance NAME equals the loaded instance name and
        /// the module NAME equals the argument; both comparisons are exact and case-sensitive.
        /// Returns the module instance row of the first such pair, or null.
        /// </summary>
        public PlatformDataset.APPLICATIONMODULEINSTANCERow GetApplicationModuleInstance(String aApplicationModuleName)
        {
            PlatformDataset.APPLICATIONMODULEDataTable dtApplicationModule = this.myLocalPlatformDataset.APPLICATIONMODULE;
            PlatformDataset.APPLICATIONMODULEINSTANCEDataTable dtApplicationModuleInstance = this.myLocalPlatformDataset.APPLICATIONMODULEINSTANCE;
            var aRows = dtApplicationModule.Join(dtApplicationModuleInstance, o1 => o1.ID, o2 => o2.APPLICATIONMODULE_ID, (o1, o2) => new { o1, o2 });
            PlatformDataset.APPLICATIONINSTANCEDataTable dtApplicationInstance = this.myLocalPlatformDataset.APPLICATIONINSTANCE;
            var aEndRows = (from row in aRows.Join(dtApplicationInstance, o1 => o1.o2.APPLICATIONINSTANCE_ID, o2 => o2.ID, (o1, o2) => new { o1, o2 })
                where (row.o2.NAME == this.myApplicationInstanceName) & (row.o1.o1.NAME == aApplicationModuleName)
                select row);

            return (from row in aEndRows
                    select row.o1.o2).FirstOrDefault();
        }

        /// <summary>
        /// Three services return a fixed address and skip the lookup, so their query string is not
        /// used. For the others, the page name is combined with the FULLURL of the module's first
        /// instance row. That row is taken whatever application instance it belongs to, unlike
        /// GetApplicationModuleInstance. The result is "" when the module, an instance or its
        /// FULLURL is missing.
        /// </summary>
        public string GetApplicationServiceUrl(ApplicationService aApplicationService, string aQueryString)
        {
            string aUrl = "";

            string aApplicationModuleName = "";

            string aApplicationModuleNameRequest = "";

            switch (aApplicationService)
            {
                case ApplicationService.F4BSITE_COM:
                    {
                        aUrl = @"http://www.first-site.example/";
                        aApplicationModuleName = @"F4BSITE_COM";
                        aApplicationModuleNameRequest = @"";
                        break;
                    }
                case ApplicationService.F4BSITE_SERVICES:
                    {
                        aApplicationModuleName = @"F4BSITE_COM";
                        aApplicationModuleNameRequest = @"Services.aspx";
                        break;
                    }
                case ApplicationService.S2FSITE_COM:
                    {
                        aUrl = @"http://www.second-site.example/";
                        aApplicationModuleName = @"S2FSITE_COM";
                        aApplicationModuleNameRequest = @"";
                        break;
                    }
                case ApplicationService.C2FSITE_COM:
                    {
                        aUrl = @"http://www.third-site.example/";
                        aApplicationModuleName = @"C2FSITE_COM";
                        aApplicationModuleNameRequest = @"";
                        break;
                    }
                case ApplicationService.VALRILIO_ORG:
                    {
                        aApplicationModuleName = @"VALRILIO_ORG";
                        aApplicationModuleNameRequest = @"";
                        break;
                    }
                case ApplicationService.IXLETEC_COM:
                    {
                        aApplicationModuleName = @"IXLETEC_COM";
                        aApplicationModuleNameRequest = @"";
                        break;
                    }
                case ApplicationService.SEARCHRESULT:
                    {
                        aApplicationModuleName = @"CONNECT_ASP";
                        aApplicationModuleNameRequest = @"SearchResult.aspx";
                        break;
                    }
                case ApplicationService.CONNECT:
                    {
                        aApplicationModuleName = @"CONNECT_ASP";
                        aApplicationModuleNameRequest = @"Default.aspx";
                        break;
                    }
                case ApplicationService.CONNECT_LOGIN:
                    {
                        aApplicationModuleName = @"CONNECT_ASP";
                        aApplicationModuleNameRequest = @"SignIn.aspx";
                        break;
                    }
                case ApplicationService.CONNECT_LOSTLOGIN:
                    {
                        aApplicationModuleName = @"CONNECT_ASP";
                        aApplicationModuleNameRequest = @"Register.aspx";
                        break;
                    }
                case ApplicationService.CONNECT_LOSTPASSWORD:
                    {
                        aApplicationModuleName = @"CONNECT_ASP";
                        aApplicationModuleNameRequest = @"LostLogin.aspx";
                        break;
                    }
                case ApplicationService.CONNECT_SIGNIN:
                    {
                        aApplicationModuleName = @"CONNECT_ASP";
                        aApplicationModuleNameRequest = @"ConnectComplete.aspx";
                        break;
                    }
                case ApplicationService.CONNECT_HELP:
                    {
                        aApplicationModuleName = @"CONNECT_ASP";
                        aApplicationModuleNameRequest = @"Help.aspx";
                        break;
                    }

                case ApplicationService.BDOSITE_COM:
                    {
                        aApplicationModuleName = @"BDOSITE_COM";
                        aApplicationModuleNameRequest = @"";
                        break;
                    }
                case ApplicationService.BDOSITE_ABOUT:
                    {
                        aApplicationModuleName = @"BDOSITE_COM";
                        aApplicationModuleNameRequest = @"";
                        break;
                    }
                case ApplicationService.BDOSITE_CONTACTUS:
                    {
                        aApplicationModuleName = @"BDOSITE_COM";
                        aApplicationModuleNameRequest = @"contactsbd";
                        break;
                    }
                case ApplicationService.BDOSITE_SERVICES:
                    {
                        aApplicationModuleName = @"BDOSITE_COM";
                        aApplicationModuleNameRequest = @"services";
                        break;
                    }
                case ApplicationService.BDOSITE_PRIVACY:
                    {
                        aApplicationModuleName = @"BDOSITE_COM";
                        aApplicationModuleNameRequest = @"privacy";
                        break;
                    }

                case ApplicationService.MYACCOUNT_HOME:
                    {
                        aApplicationModuleName = @"INFO_SHOPPING";
                        aApplicationModuleNameRequest = @"Default.aspx";
                        break;
                    }
                case ApplicationService.MYACCOUNT_MAILBOX:
                    {
                        aApplicationModuleName = @"INFO_SHOPPING";
                        aApplicationModuleNameRequest = @"Mailbox.aspx";
                        break;
                    }
                case ApplicationService.MYACCOUNT_EVENTS:
                    {
                        aApplicationModuleName = @"INFO_SHOPPING";
                        aApplicationModuleNameRequest = @"Events.aspx";
                        break;
                    }
                case ApplicationService.MYACCOUNT_ALIASCONNECT:
                    {
                        aApplicationModuleName = @"CONNECT_ASP";
                        aApplicationModuleNameRequest = @"Default.aspx";
                        break;
                    }

                case ApplicationService.SUPPORT_HOME:
                    {
                        aApplicationModuleName = @"SUPPORT_COM";
                        aApplicationModuleNameRequest = @"Default.aspx";
                        break;
                    }

                case ApplicationService.RESOURCES_NEWS:
                    {
                        aApplicationModuleName = @"RESOURCES_COM";
                        aApplicationModuleNameRequest = @"SeeNews.aspx";
                        break;
                    }
                case ApplicationService.RESOURCES_DOCUMENTS:
                    {
                        aApplicationModuleName = @"RESOURCES_COM";
                        aApplicationModuleNameRequest = @"SeeDocumentations.aspx";
                        break;
                    }

                case ApplicationService.ADMIN:
                    {
                        aApplicationModuleName = @"CONSADMIN_COM";
                        aApplicationModuleNameRequest = @"Default.aspx";
                        break;
                    }

                case ApplicationService.VISUAL_SERVICES:
                    {
                        aApplicationModuleName = @"VSERVICES_COM";
                        aApplicationModuleNameRequest = @"Default.aspx";
                        break;
                    }
            }

            // Recherche de l'url auprès de l'instance du module
            if (aUrl == "")
            {
                // A service without a case keeps an empty module name here, so it matches only
                // rows whose NAME is empty.
                PlatformDataset.APPLICATIONMODULERow[] aApplicationModules = (PlatformDataset.APPLICATIONMODULERow[])this.myLocalPlatformDataset.APPLICATIONMODULE.Select("NAME='" + aApplicationModuleName + "'");

                if (aApplicationModules.Length > 0)
                {
                    PlatformDataset.APPLICATIONMODULEINSTANCERow[] aApplicationModuleInstances = aApplicationModules[0].GetAPPLICATIONMODULEINSTANCERows();

                    if (aApplicationModuleInstances.Length > 0)
                    {
                        PlatformDataset.APPLICATIONMODULEINSTANCERow aApplicationModuleInstance = aApplicationModuleInstances[0];

                        if (!aApplicationModuleInstance.IsFULLURLNull())
                        {
                            // A non-empty query string follows "?", e.g. "SignIn.aspx" with
                            // "a=1" becomes "SignIn.aspx?a=1".
                            aApplicationModuleNameRequest = (aQueryString != null && aQueryString != "") ? aApplicationModuleNameRequest + @"?" + aQueryString : aApplicationModuleNameRequest;

                            // An empty FULLURL gives a site-root path such as "/Default.aspx". A
                            // non-empty one is joined with exactly one slash, so bases "srv/app"
                            // and "srv/app/" both give "srv/app/SignIn.aspx".
                            if (aApplicationModuleInstance.FULLURL == "")
                            {
                                aUrl = @"/" + aApplicationModuleNameRequest;
                            }
                            else
                            {
                                if (aApplicationModuleInstance.FULLURL.Last() != '/')
                                {
                                    aUrl = aApplicationModuleInstance.FULLURL + @"/" + aApplicationModuleNameRequest;
                                }
                                else
                                {
                                    aUrl = aApplicationModuleInstance.FULLURL + aApplicationModuleNameRequest;
                                }
                            }
                        }
                    }
                }
            }

            return aUrl;
        }

        /// <summary>
        /// Returns "" when no instance row matches this application instance, or when that row's
        /// FULLURL is null.
        /// </summary>
        public string GetApplicationModuleInstanceUrl(string aName)
        {
            string aUrl = "";

            PlatformDataset.APPLICATIONMODULEINSTANCERow aApplicationModuleInstance = null;
            aApplicationModuleInstance = GetApplicationModuleInstance(aName);

            if (aApplicationModuleInstance != null && !aApplicationModuleInstance.IsFULLURLNull())
            {
                aUrl = aApplicationModuleInstance.FULLURL;
            }

            return aUrl;
        }

        /// <summary>
        /// Returns "" only when no instance row matches; otherwise the FULLPATH column as stored.
        /// </summary>
        public string GetApplicationModuleInstanceFolder(string aName)
        {
            string aFolder = "";

            PlatformDataset.APPLICATIONMODULEINSTANCERow aApplicationModuleInstance = null;
            aApplicationModuleInstance = GetApplicationModuleInstance(aName);

            if (aApplicationModuleInstance != null)
            {
                aFolder = aApplicationModuleInstance.FULLPATH;
            }

            return aFolder;
        }

        /// <summary>
        /// Returns the first module, in table order, whose EXECUTIONPATH occurs anywhere in the
        /// path, ignoring case. For example, "C:\web\Shop\page.aspx" matches EXECUTIONPATH "SHOP\",
        /// the form the standalone row gets. An empty path returns null. A row with an empty
        /// EXECUTIONPATH matches every non-empty path, and the loop stops at the first hit, so row
        /// order decides between overlapping paths.
        /// </summary>
        public PlatformDataset.APPLICATIONMODULERow GetApplicationModuleFromPath(string aPath)
        {
            PlatformDataset.APPLICATIONMODULERow aFoundRow = null;

            if (aPath != "")
            {
                foreach (PlatformDataset.APPLICATIONMODULERow aRow in this.myLocalPlatformDataset.APPLICATIONMODULE)
                {
                    if (aPath.ToUpper().Contains(aRow.EXECUTIONPATH.ToUpper()) == true)
                    {
                        aFoundRow = aRow;
                        break;
                    }
                }
            }

            return aFoundRow;
        }

        /// <summary>
        /// Follows the module-language link table from the module ID to the language rows. A null
        /// module, or a module with no links, gives an empty array, never null.
        /// </summary>
        public PlatformDataset.APPLICATIONLANGUAGERow[] GetApplicationModuleLanguages(PlatformDataset.APPLICATIONMODULERow aApplicationModule)
        {
            if (aApplicationModule != null)
            {
                PlatformDataset.APPLICATIONLANGUAGEDataTable dtApplicationLanguage = this.myLocalPlatformDataset.APPLICATIONLANGUAGE;
                PlatformDataset.APPLICATIONMODULELANGUAGEDataTable dtApplicationModuleLanguage = this.myLocalPlatformDataset.APPLICATIONMODULELANGUAGE;
                var aRows = dtApplicationLanguage.Join(dtApplicationModuleLanguage, o1 => o1.ID, o2 => o2.APPLICATIONLANGUAGE_ID, (o1, o2) => new { o1, o2 })
                    .Where(row => row.o2.APPLICATIONMODULE_ID == aApplicationModule.ID);

                return (from row in aRows select row.o1).ToArray();    
            }

            return new PlatformDataset.APPLICATIONLANGUAGERow[0];
        }

        /// <summary>
        /// Counts the entries Load kept after filtering by domain and instance, one per Id.
        /// </summary>
        public int GetLocalUISettingCount()
        {
            if (myLocalUISettings != null)
            {
                return myLocalUISettings.Count;
            }

            return 0;
        }

        /// <summary>
        /// Exact-case lookup by Id; returns null when the Id is absent.
        /// </summary>
        public UISetting GetLocalUISetting(String aID)
        {
            UISetting aUISetting = null;

            if (myLocalUISettings.ContainsKey(aID))
            {
                aUISetting = (UISetting)myLocalUISettings[aID];
            }

            return aUISetting;
        }

        /// <summary>
        /// Picks a setting in three passes. First comes an entry whose ApplicationInstanceName
        /// equals the loaded instance name ignoring case. Next comes one whose ProviderDomainId
        /// equals the impersonated domain id. Then the caller's default is used, and last a
        /// built-in default when that is null. Within a pass the winner is whichever entry the
        /// Hashtable enumerates first, and that order is not defined.
        /// </summary>
        public UISetting GetDomainLocalUISetting(UISetting aDefaultUISetting)
        {
            foreach (DictionaryEntry aEntry in myLocalUISettings)
            {
                UISetting aUISetting = (UISetting)aEntry.Value;
                if (aUISetting.ApplicationInstanceName != null)
                {
                    if (aUISetting.ApplicationInstanceName.ToUpper() == myApplicationInstanceName.ToUpper())
                    {
                        return aUISetting;
                    }
                }
            }
            foreach (DictionaryEntry aEntry in myLocalUISettings)
            {
                UISetting aUISetting = (UISetting)aEntry.Value;
                if (aUISetting.ProviderDomainId == myImpersonateDomainId)
                {
                    return aUISetting;
                }
            }

            if (aDefaultUISetting == null)
            {
                return new UISetting("sol_1",@"Jet1",@"MinLight");
            }

            return aDefaultUISetting;
        }

        /// <summary>
        /// Case-insensitive through upper-cased keys: "smtp1" finds an entry stored with Id
        /// "SMTP1". Returns null when the Id is absent, and a null id throws.
        /// </summary>
        public EmailAccountSettings GetEmailServerSettings(String aId)
        {
            EmailAccountSettings aEmailAccountSettings = null;

            if (myLocalEmailServerSettings.ContainsKey(aId.ToUpper()))
            {
                aEmailAccountSettings = (EmailAccountSettings)myLocalEmailServerSettings[aId.ToUpper()];
            }

            return aEmailAccountSettings;
        }

        /// <summary>
        /// Returns a fresh table keyed like the instance table. Document-directory entries
        /// therefore appear here too, with whatever their GetDatabaseName returns.
        /// </summary>
        public Hashtable GetDatabaseNames()
        {
            Hashtable aDatabaseNames = new Hashtable();

            foreach (DictionaryEntry aEntry in myLocalDataModuleInstances)
            {
                DataModuleInstance aDataModuleInstance = (DataModuleInstance)aEntry.Value;
                aDatabaseNames.Add(aDataModuleInstance.DataModuleName.ToUpper(), aDataModuleInstance.GetDatabaseName());
            }

            return aDatabaseNames;
        }

        /// <summary>
        /// Returns null for an unknown name; a null name throws on ToUpper.
        /// </summary>
        public DataModuleInstance GetDataModuleInstanceWithName(string aDataModuleName)
        {
            if (myLocalDataModuleInstances.Contains(aDataModuleName.ToUpper()) == true)
            {
                return (DataModuleInstance)myLocalDataModuleInstances[aDataModuleName.ToUpper()];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns "" for an unknown name. For document directories the stored path was normalised
        /// by Load to end with a separator.
        /// </summary>
        public string GetDataModuleInstancePath(string aDataModuleName)
        {
            DataModuleInstance aDataModuleInstance = GetDataModuleInstanceWithName(aDataModuleName);
            if (aDataModuleInstance != null)
            {
                return aDataModuleInstance.Path;
            }

            return "";
        }

        /// <summary>
        /// A null name gives "". An unknown name gives the name followed by a dot, so "Sales" gives
        /// "Sales.". A known name gives the connection string the instance holds for the requested
        /// kind.
        /// </summary>
        public string GetDataModuleInstanceStringConnection(string aDataModuleName, DataModuleInstance.ConnectionStringKind aConnectionStringKind)
        {
            string aStringConnection = "";

            if (aDataModuleName == null)
            {
                return "";
            }

            if (myLocalDataModuleInstances.Contains(aDataModuleName.ToUpper()) == true)
            {
                aStringConnection = ((DataModuleInstance)this.myLocalDataModuleInstances[aDataModuleName.ToUpper()]).GetConnectionStringWithName(aConnectionStringKind);
            }
            else
            {
                return "" + aDataModuleName + @".";
            }

            return aStringConnection;
        }

        /// <summary>
        /// Returns "" for a null or unknown name, with no exception.
        /// </summary>
        public String GetDatabaseName(string aDataModuleName)
        {
            string aDatabaseName = "";

            if ((aDataModuleName != null) && (myLocalDataModuleInstances.Contains(aDataModuleName.ToUpper()) == true))
            {
                aDatabaseName = ((DataModuleInstance)this.myLocalDataModuleInstances[aDataModuleName.ToUpper()]).GetDatabaseName();
            }

            return aDatabaseName;
        }

        /// <summary>
        /// char.IsLetterOrDigit is Unicode-aware, so letters and digits of any script pass through
        /// unchanged; "é", for instance, stays as is.
        /// </summary>
        public string ConvertToHtml(string aText)
        {
            StringBuilder aHtml = new StringBuilder();

            if (aText != null)
            {
                foreach (char aChar in aText)
                {
                    // Every character other than a letter or digit becomes a numeric character
                    // reference, e.g. "a b" becomes "a&#32;b". A null text gives "".
                    if (char.IsLetterOrDigit(aChar))
                        aHtml.Append(aChar);
                    else
                        aHtml.Append(string.Format("&#{0};", (int)aChar));
                }
            }

            return aHtml.ToString();
        }

        /// <summary>
        /// Checks the configuration, settings and user interface files against embedded schemas and
        /// tests each data module connection. Results are copied into aTaskLog only when something
        /// went wrong, so a clean run adds nothing.
        /// </summary>
        private void PrivateTryLoadConfigurationFile(ref TaskLog aTaskLog)
        {
            XDocument aXDocument;
            String aFilePath = "";
            String aFilePath_Default = "";
            String aApplicationInstanceName = "";
            // Findings go to a private background log first, so the caller's log receives them
            // only when something is wrong.
            TaskLog aSubTaskLog = new TaskLog(TaskLog.LogMode.Background);
            // Holds the last schema stream opened; the finally block closes it if it is still set.
            Stream aStream = null;

            try
            {
                // Validation de _configuration
                aSubTaskLog.AddTaskCheckpoint("Start load configuration file", TaskResult.TaskResultCriticality.Forced, "");
                // A missing configuration file is logged as a critical error, and no further check
                // runs.
                if (File.Exists(myAppConfigurationFilePath) == false)
                {
                    aSubTaskLog.AddTaskError("The configuration file does not exist.", TaskResult.TaskResultCriticality.Critical, "", "");
                }
                else
                {
                    XmlSchemaSet aXmlSchemaSet = null;

                    aXDocument = XDocument.Load(myAppConfigurationFilePath);

                    // Each schema is an embedded resource of the assembly loaded by this name. If
                    // the assembly or the resource cannot be loaded, the resulting exception is
                    // recorded by the catch below.
                    Assembly aAssembly = Assembly.Load(@"ptf_core_pp");
                    aStream = aAssembly.GetManifestResourceStream(@"draretra.data.conf_Structure.xsd");

                    aXmlSchemaSet = new XmlSchemaSet();
                    aXmlSchemaSet.Add("", XmlReader.Create(new StreamReader(aStream)));
                    aStream.Close();

                    // Schema problems are reported through this callback instead of being thrown,
                    // so every violation is logged. The reading below is skipped when any
                    // violation was found.
                    aXDocument.Validate(aXmlSchemaSet, (sender, args) =>
                    {
                        aSubTaskLog.AddTaskError(@"A validation error has occured when loading the platform configuration", TaskResult.TaskResultCriticality.Critical, "", args.Message);
                    });

                    // ----------------------------------------------------------------
                    // Lecture du document de configuration
                    // ----------------------------------------------------------------
                    if (aSubTaskLog.HasTaskErrorsOrExceptions() == false)
                    {
                        aApplicationInstanceName = "";

                        // ------------------
                        // Environnement
                        // ------------------
                        {
                            // The ENVIRONMENT NAME is the instance name used to pick connection
                            // entries. Without it the name stays empty, and entries tagged for a
                            // named instance cannot match.
                            var aXElements = from r in aXDocument.Root.Descendants("ENVIRONMENT") select r;
                            XElement aXElement = aXElements.FirstOrDefault();
                            if (aXElement != null)
                            {
                                aApplicationInstanceName = aXElement.Attribute("NAME").Value;
                            }
                        }

                        // The settings and interface files are checked only when LoadSettings is
                        // requested; otherwise validation ends with the configuration file.
                        if (myLoadingModes.Contains(ApplicationLoadingMode.LoadSettings))
                        {
                            // ------------------
                            // Fichier de paramétrage
                            // ------------------
                            var aXElements = from r in aXDocument.Root.Descendants("PLATFORMDIRECTORY") select r;
                            XElement aXElement = aXElements.FirstOrDefault();
                            // Without PLATFORMDIRECTORY the settings-file checks are skipped
                            // entirely. The interface-file check below then fails, because its
                            // path stays empty.
                            if (aXElement != null)
                            {
                                String aFolderPath = "";
                                String aUserPreffix = "";
                                String aMachinePreffix = "";
                                XElement xCurrentXElement;

                                xCurrentXElement = aXElement.Element("USER");
                                if (xCurrentXElement != null)
                                {
                                    aUserPreffix = xCurrentXElement.Value;
                                }

                                xCurrentXElement = aXElement.Element("MACHINE");
                                if (xCurrentXElement != null)
                                {
                                    aMachinePreffix = xCurrentXElement.Value;
                                }

                                xCurrentXElement = aXElement.Element("PATH");
                                if (xCurrentXElement != null)
                                {
                                    aFolderPath = xCurrentXElement.Value;

                                    // Auto correction for folder path
                                    if (aFolderPath == null)
                                    {
                                        aFolderPath = "";
                                    }

                                    // An empty PATH element becomes a lone separator, so the file
                                    // names below are built from the filesystem root.
                                    if (aFolderPath == "")
                                    {
                                        aFolderPath = Path.DirectorySeparatorChar.ToString();
                                    }
                                    else
                                    {
                                        // Ensures a trailing separator before the working-folder
                                        // token is replaced whatever its case, e.g.
                                        // "$WorkingFolder$Conf" becomes "<app folder>Conf\".
                                        aFolderPath = (aFolderPath.Last() == Path.DirectorySeparatorChar) ? aFolderPath : aFolderPath + Path.DirectorySeparatorChar;
                                    }

                                    // Change node value with the working folder
                                    aFolderPath = aFolderPath.Replace(@"$workingfolder$", myAppFolderPath, StringComparison.OrdinalIgnoreCase);
                                }
                                else
                                {
                                    // Without a PATH element the application's own settings folder
                                    // is used, matching what Load does.
                                    aFolderPath = myAppFolderPath + @"settings/";
                                }

                                // Chemin d'accès au fichier XML de paramétrage
                                aFilePath = aFolderPath + aUserPreffix + @".xml";
                                if (System.IO.File.Exists(aFilePath) == false)
                                {
                                    aFilePath = aFolderPath + aMachinePreffix + @".xml";
                                }
                                if (System.IO.File.Exists(aFilePath) == false)
                                {
                                    aFilePath = aFolderPath + @".xml";
                                }

                                // Chemin d'accès au fichier XML de paramétrage (par défaut)
                                aFilePath_Default = aFolderPath + aUserPreffix + @"_uidefault.xml";
                                if (System.IO.File.Exists(aFilePath_Default) == false)
                                {
                                    aFilePath_Default = aFolderPath + aMachinePreffix + @"_uidefault.xml";
                                }
                                if (System.IO.File.Exists(aFilePath_Default) == false)
                                {
                                    aFilePath_Default = aFolderPath + @"_uidefault.xml";
                                }

                                aSubTaskLog.AddTaskCheckpoint("Start validating the settings file", TaskResult.TaskResultCriticality.Forced, "");
                                if (File.Exists(aFilePath) == false)
                                {
                                    aSubTaskLog.AddTaskError("The settings file does not exist.", TaskResult.TaskResultCriticality.Critical, "", "");
                                }
                                else
                                {
                                    aXDocument = XDocument.Load(aFilePath);

                                    aAssembly = Assembly.Load(@"ptf_core_pp");
                                    aStream = aAssembly.GetManifestResourceStream(@"draretra.data.settings_Structure.xsd");

                                    aXmlSchemaSet = new XmlSchemaSet();
                                    aXmlSchemaSet.Add("", XmlReader.Create(new StreamReader(aStream)));
                                    aStream.Close();

                                    aXDocument.Validate(aXmlSchemaSet, (sender, args) =>
                                    {
                                        aSubTaskLog.AddTaskError(@"A validation error has occured when loading the settings file", TaskResult.TaskResultCriticality.Critical, "", args.Message);
                                    });

                                    if (aSubTaskLog.HasTaskErrorsOrExceptions() == false)
                                    {
                                        // Documents management
                                        {
                                            // At least one DIRECTORYDOCUMENT must exist. Each
                                            // one's PATH, after the working-folder token is
                                            // replaced ignoring case, must name an existing
                                            // directory. A missing PATH or NAME attribute throws
                                            // and ends validation through the catch.
                                            var aRows = from r in aXDocument.Root.Descendants("DIRECTORYDOCUMENT") select r;

                                            if (aRows.Count() == 0)
                                            {
                                                aSubTaskLog.AddTaskError("No document directory is defined for the instance " + aApplicationInstanceName + @".", TaskResult.TaskResultCriticality.Critical, "", "");
                                            }
                                            else
                                            {
                                                foreach (XElement aXDirectoryDocument in aRows)
                                                {
                                                    string aDirectoryDocumentPath = aXDirectoryDocument.Attribute("PATH").Value;
                                                    aDirectoryDocumentPath = aDirectoryDocumentPath.Replace(@"$workingfolder$", myAppFolderPath, StringComparison.OrdinalIgnoreCase);

                                                    if (Directory.Exists(aDirectoryDocumentPath) == false)
                                                    {
                                                        aSubTaskLog.AddTaskError("The document directory does not exist : " + aXDirectoryDocument.Attribute("NAME").Value + @".", TaskResult.TaskResultCriticality.Critical, "", "");
                                                    }
                                                }
                                            }
                                        }

                                        // Datamodules configuration
                                        {
                                            // The same rule applies to DATAMODULE elements: a
                                            // settings file with none is a critical error.
                                            var aRows = from r in aXDocument.Root.Descendants("DATAMODULE") select r;

                                            if (aRows.Count() == 0)
                                            {
                                                aSubTaskLog.AddTaskError("No data module is defined for the instance " + aApplicationInstanceName + @".", TaskResult.TaskResultCriticality.Critical, "", "");
                                            }
                                            else
                                            {
                                                foreach (XElement aXDataModule in aRows)
                                                {
                                                    // OLEDB is the only connection kind checked. Entity
                                                    // names are upper-cased before comparison, so an
                                                    // ENTITY named "OleDb" also counts.
                                                    String[] aOptionNames = new String[] { "OLEDB" };

                                                    foreach (String aOptionName in aOptionNames)
                                                    {
                                                        // Prefers an OLEDB entry tagged with this instance's
                                                        // name, ignoring case, and falls back to one without
                                                        // APPLICATIONINSTANCENAME. An entry tagged for
                                                        // another instance is never chosen.
                                                        IEnumerable<XElement> aConnectionStrings = from r in aXDataModule.Descendants("ENTITY")
                                                                                                   where (r.Attribute("APPLICATIONINSTANCENAME") != null && r.Attribute("APPLICATIONINSTANCENAME").Value.ToUpper() == aApplicationInstanceName.ToUpper())
                                                                                                       & (r.Attribute("NAME") != null && r.Attribute("NAME").Value.ToUpper() == aOptionName)
                                                                                                   select r;
                                                        if (aConnectionStrings.Count() == 0)
                                                        {
                                                            aConnectionStrings = from r in aXDataModule.Descendants("ENTITY")
                                                                                 where (r.Attribute("APPLICATIONINSTANCENAME") == null)
                                                                                     & (r.Attribute("NAME") != null && r.Attribute("NAME").Value.ToUpper() == aOptionName)
                                                                                 select r;
                                                        }

                                                        if (aConnectionStrings.Count() > 0)
                                                        {
                                                            // Only the first candidate is tested. The checkpoint
                                                            // label takes NAME from the ENTITY's grandparent
                                                            // element.
                                                            XElement aXConnectionString = aConnectionStrings.ElementAt<XElement>(0);
                                                            aSubTaskLog.AddTaskCheckpoint("Test the " + aOptionName + " connection of the data module " + aXConnectionString.Parent.Parent.Attribute("NAME").Value + @".", TaskResult.TaskResultCriticality.Forced, "");

                                                            string aConnectionString = aXConnectionString.Attribute("VALUE").Value;
                                                            // An empty VALUE skips the connection test, so such
                                                            // an entry passes validation.
                                                            if (aConnectionString != "")
                                                            {
                                                                // Opening the connection is the test; a failure
                                                                // comes back as an exception entry and is merged
                                                                // into the sub-log.
                                                                aSubTaskLog.AddTaskResults(PrivateTryOpenConnection(aConnectionString));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // ------------------
                            // Fichier des préférences d'interface
                            // ------------------
                            aSubTaskLog.AddTaskCheckpoint("Start validating the user interface settings file", TaskResult.TaskResultCriticality.Forced, "");
                            // Runs whenever LoadSettings is set, even when PLATFORMDIRECTORY was
                            // missing. In that case the path is empty, the file counts as missing
                            // and an error is logged.
                            if (File.Exists(aFilePath_Default) == false)
                            {
                                aSubTaskLog.AddTaskError("The user interface settings file does not exist.", TaskResult.TaskResultCriticality.Critical, "", "");
                            }
                            else
                            {
                                aXDocument = XDocument.Load(aFilePath_Default);

                                aAssembly = Assembly.Load(@"ptf_core_pp");
                                aStream = aAssembly.GetManifestResourceStream(@"draretra.data.uidefault_Structure.xsd");

                                aXmlSchemaSet = new XmlSchemaSet();
                                // This stream is not closed here; the finally block closes it.
                                aXmlSchemaSet.Add("", XmlReader.Create(new StreamReader(aStream)));

                                aXDocument.Validate(aXmlSchemaSet, (sender, args) =>
                                {
                                    aSubTaskLog.AddTaskError(@"A validation error has occured when loading the user interface settings file", TaskResult.TaskResultCriticality.Critical, "", args.Message);
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception aException)
            {
                // Any exception, such as one raised by a missing required attribute, ends
                // validation as a critical finding.
                aSubTaskLog.AddTaskException(aException, TaskResult.TaskResultCriticality.Critical, "");
            }
            finally
            {
                if (aStream != null)
                {
                    aStream.Close();
                }
            }

            // Warnings alone are copied too, although only errors and exceptions make Load skip
            // its reading steps.
            if (aSubTaskLog.HasTaskErrorsOrExceptionsOrWarnings())
            {
                aTaskLog.AddTaskResults(aSubTaskLog);
            }
        }

        /// <summary>
        /// Opens and immediately closes an OLE DB connection to prove the string works. The
        /// returned log is empty on success and holds one critical exception otherwise.
        /// </summary>
        private TaskLog PrivateTryOpenConnection(string aConnectionString)
        {
            TaskLog aSubTaskLog = new TaskLog(TaskLog.LogMode.Background);
            OleDbConnection aOleDbConnection = null;

            try
            {
                aOleDbConnection = new OleDbConnection(aConnectionString);
                aOleDbConnection.Open();
            }
            catch (Exception aException)
            {
                aSubTaskLog.AddTaskException(aException, TaskResult.TaskResultCriticality.Critical, "");
            }
            finally
            {
                if (aOleDbConnection != null)
                {
                    aOleDbConnection.Close();
                }
            }

            return aSubTaskLog;
        }

        /// <summary>
        /// Returns its own log for this run; that log is copied into the trace only when it holds
        /// errors, exceptions or warnings. The steps run in a fixed order: validation, core
        /// dictionaries, configuration file, settings or mail servers, platform information, then
        /// interface defaults. A failed validation skips every later step.
        /// </summary>
        public TaskLog Load()
        {
            // Réinitialisation
            myModuleSettingsFolderPath = "";
            // Clears the values derived from files, so a repeated load starts with empty paths and
            // empty data module and mail server tables.
            myModuleLogsFolderPath = "";
            myApplicationInstanceName = "";
            myStandaloneApplicationModuleName = "";
            myLocalDataModuleInstances = new Hashtable();
            myLocalEmailServerSettings = new Hashtable();

            TaskLog aTaskLog = new TaskLog(TaskLog.LogMode.Background);
            XDocument aXDocument = new XDocument();
            String aLogsFolderPath = "";
            String aFilePath = "";

            // Validation des fichiers de configuration
            aTaskLog.AddTaskCheckpoint("Start validating the configuration files", TaskResult.TaskResultCriticality.Forced, "");
            // Validation writes into aTaskLog only when it found a problem. Any error or exception
            // there skips all reading, and the fields keep the empty values set above.
            PrivateTryLoadConfigurationFile(ref aTaskLog);

            if (aTaskLog.HasTaskErrorsOrExceptions() == false)
            {
                aTaskLog.AddTaskMessage("The configuration files are valid", TaskResult.TaskResultCriticality.Forced, "");
                aTaskLog.AddTaskMessage("Start loading the business dictionaries", TaskResult.TaskResultCriticality.Forced, "");

                if (aTaskLog.HasTaskErrorsOrExceptions() == false)
                {
                    aTaskLog.AddTaskMessage("Load the core business libraries", TaskResult.TaskResultCriticality.Forced, "");
                    // The three core dictionary files load for every loading mode, before any
                    // configuration is read; module-specific libraries are added later by platform
                    // loading.
                    myLoadedBusinessDictionary.FullLoad(
                        new List<string>() { @"CoreBusinessDictionary.xml", @"PlatformBusinessDictionary.xml", @"SystemBusinessDictionary.xml" },
                        new List<RuntimeDynamicBusinessDictionary.LoadingMode>() { RuntimeDynamicBusinessDictionary.LoadingMode.All },
                        myDictionaryLoadingSources, myAppLibraryFolderPath);
                    // Called after FullLoad; the interpreter was built on this same loaded
                    // dictionary in the constructor.
                    myScriptInterpreter.LoadScriptWords(null);
                }

                try
                {
                    myApplicationInstanceName = "";
                    myStandaloneApplicationModuleName = "";

                    // Chargement de _configuration
                    aTaskLog.AddTaskCheckpoint("Start reading the configuration file", TaskResult.TaskResultCriticality.Forced, "");
                    // The configuration file is read again in full; validation has already
                    // required it to exist and to match its schema.
                    aXDocument = XDocument.Load(myAppConfigurationFilePath);

                    // ------------------
                    // Environnement
                    // ------------------
                    {
                        var aXElements = from r in aXDocument.Root.Descendants("ENVIRONMENT") select r;
                        XElement aXElement = aXElements.FirstOrDefault();
                        if (aXElement != null)
                        {
                            // A missing NAME attribute throws, and the load ends in the catch
                            // below.
                            myApplicationInstanceName = aXElement.Attribute("NAME").Value;
                        }
                    }

                    // ------------------
                    // Licence
                    // ------------------
                    {
                        var aXElements = from r in aXDocument.Root.Descendants("LICENCE") select r;
                        XElement aXElement = aXElements.FirstOrDefault();
                        if (aXElement != null)
                        {
                            // LICENCE NAME names the standalone module. That name is used for the
                            // built-in module row when no platform information is loaded.
                            myStandaloneApplicationModuleName = aXElement.Attribute("NAME").Value;
                        }
                    }

                    // ------------------
                    // Clé de sécurité
                    // ------------------
                    {
                        var aXElements = from r in aXDocument.Root.Descendants("SECURITYCODES") select r;
                        XElement aXElement = aXElements.FirstOrDefault();
                        if (aXElement != null)
                        {
                            // The element text must parse as an Int64, otherwise FormatException
                            // fails the load. Without SECURITYCODES the id keeps its previous
                            // value, which is -1 on the first load.
                            myImpersonateDomainId = Int64.Parse(aXElement.Value);
                        }
                    }

                    // ------------------
                    // Authentification
                    // ------------------
                    {
                        // Reads the ENTITY elements under every xproject_credential element. NAME
                        // and LOGIN are required, and a missing one throws; PASSWORD and DOMAINID
                        // are optional.
                        var aRows = from r in aXDocument.Root.Descendants("xproject_credential").Descendants("ENTITY") select r;

                        if (aRows != null && aRows.Count() > 0)
                        {
                            foreach (XElement aXElement in aRows)
                            {
                                Credential aCredential = new Credential();
                                aCredential.Name = aXElement.Attribute("NAME").Value;
                                aCredential.Login = aXElement.Attribute("LOGIN").Value;

                                if (aXElement.Attribute("PASSWORD") != null)
                                {
                                    aCredential.Password = aXElement.Attribute("PASSWORD").Value;
                                }
                                if (aXElement.Attribute("DOMAINID") != null)
                                {
                                    aCredential.DomainId = Int64.Parse(aXElement.Attribute("DOMAINID").Value);
                                }

                                myCredentials.Add(aCredential);
                            }
                        }
                    }

                    // ------------------
                    // Log directory
                    // ------------------
                    {
                        var aXElements = from r in aXDocument.Root.Descendants("PLATFORMDIRECTORY") select r;
                        XElement aXElement = aXElements.FirstOrDefault();
                        if (aXElement != null)
                        {
                            // The logs folder comes from a PATH attribute on PLATFORMDIRECTORY,
                            // not from the PATH child element used for settings. A missing
                            // attribute leaves it empty, so the settings branch can derive it
                            // later.
                            aLogsFolderPath = aXElement.Attribute("PATH")?.Value;

                            // Auto correction for folder path
                            if (aLogsFolderPath == null)
                            {
                                aLogsFolderPath = "";
                            }

                            if (aLogsFolderPath != "")
                            {
                                // Adds a trailing separator before the token is replaced.
                                // "$WORKINGFOLDER$logs" becomes the application folder followed by
                                // "logs\" on Windows.
                                aLogsFolderPath = (aLogsFolderPath.Last() == Path.DirectorySeparatorChar) ? aLogsFolderPath : aLogsFolderPath + Path.DirectorySeparatorChar;
                            }

                            // Change node value with the working folder
                            aLogsFolderPath = aLogsFolderPath.Replace(@"$workingfolder$", myAppFolderPath, StringComparison.OrdinalIgnoreCase);
                        }
                    }

                    // Without LoadSettings, both the domain and the mail servers come from the
                    // configuration file. With LoadSettings, the domain still comes from the
                    // configuration, while the mail servers come from the interface-default file
                    // further down.
                    if (myLoadingModes.Contains(ApplicationLoadingMode.LoadSettings) == false)
                    {
                        // ------------------
                        // Domaine et SMTP
                        // ------------------
                        var aXElements = from r in aXDocument.Root.Descendants("PLATFORMDIRECTORY") select r;
                        XElement aXElement = aXElements.FirstOrDefault();
                        if (aXElement != null)
                        {
                            XElement xCurrentXElement = aXElement.Element("DOMAIN");
                            if (xCurrentXElement != null)
                            {
                                myDomainName = xCurrentXElement.Value;
                            }

                            // Mail servers are read from every ENTITY under
                            // ENVIRONMENTSERVERREGISTRY. ID, HOST and PORT are attributes, the
                            // rest are child elements, and all are required: a missing one or an
                            // unparsable number or boolean throws and fails the load.
                            var aNodes = from r in aXDocument.Root.Descendants("ENVIRONMENTSERVERREGISTRY").Descendants("ENTITY") select r;

                            if (aNodes != null && aNodes.Count() > 0)
                            {
                                foreach (XElement aRow in aNodes)
                                {
                                    EmailAccountSettings aSmtpSettings = new EmailAccountSettings();

                                    aSmtpSettings.Id = aRow.Attribute("ID").Value;
                                    aSmtpSettings.Host = aRow.Attribute("HOST").Value;
                                    aSmtpSettings.Port = Int32.Parse(aRow.Attribute("PORT").Value);
                                    aSmtpSettings.IsDefaultCredentialsUsed = Boolean.Parse(aRow.Descendants("ISDEFAULTCREDENTIALSUSED").FirstOrDefault().Value);
                                    aSmtpSettings.Timeout = Int32.Parse(aRow.Descendants("TIMEOUT").FirstOrDefault().Value);
                                    aSmtpSettings.IsSslEnabled = Boolean.Parse(aRow.Descendants("ISSSLENABLED").FirstOrDefault().Value);
                                    aSmtpSettings.Login = aRow.Descendants("LOGIN").FirstOrDefault().Value;
                                    aSmtpSettings.Password = aRow.Descendants("PASSWORD").FirstOrDefault().Value;

                                    // Two entries whose Ids differ only in case collide here;
                                    // Hashtable.Add then throws and the load fails.
                                    this.myLocalEmailServerSettings.Add(aSmtpSettings.Id.ToUpper(), aSmtpSettings);
                                }
                            }
                        }
                    }
                    else
                    {
                        // ---------------------------------------------
                        // Chargement du fichier de configuration local
                        // ---------------------------------------------
                        {
                            var aXElements = from r in aXDocument.Root.Descendants("PLATFORMDIRECTORY") select r;
                            // Without PLATFORMDIRECTORY, aXElement is null and the next access
                            // throws, which the catch records as a load failure.
                            XElement aXElement = aXElements.FirstOrDefault();

                            XElement xCurrentXElement;

                            xCurrentXElement = aXElement.Element("DOMAIN");
                            if (xCurrentXElement != null)
                            {
                                myDomainName = xCurrentXElement.Value;
                            }

                            xCurrentXElement = aXElement.Element("USER");
                            if (xCurrentXElement != null)
                            {
                                // The prefixes are kept in fields because the interface-default
                                // file is looked up again further down with the same prefixes.
                                myModuleSettingsFilePreffix = xCurrentXElement.Value;
                            }

                            xCurrentXElement = aXElement.Element("MACHINE");
                            if (xCurrentXElement != null)
                            {
                                myModuleSettingsDefaultFilePreffix = xCurrentXElement.Value;
                            }

                            xCurrentXElement = aXElement.Element("PATH");
                            if (xCurrentXElement != null)
                            {
                                myModuleSettingsFolderPath = xCurrentXElement.Value;

                                // Auto correction for folder path
                                if (myModuleSettingsFolderPath == null)
                                {
                                    myModuleSettingsFolderPath = "";
                                }

                                if (myModuleSettingsFolderPath == "")
                                {
                                    myModuleSettingsFolderPath = Path.DirectorySeparatorChar.ToString();
                                }
                                else
                                {
                                    myModuleSettingsFolderPath = (myModuleSettingsFolderPath.Last() == Path.DirectorySeparatorChar) ? myModuleSettingsFolderPath : myModuleSettingsFolderPath + Path.DirectorySeparatorChar;
                                }

                                // Change node value with the working folder
                                myModuleSettingsFolderPath = myModuleSettingsFolderPath.Replace(@"$workingfolder$", myAppFolderPath, StringComparison.OrdinalIgnoreCase);
                            }
                            else
                            {
                                // With no PATH element the settings folder is the application's
                                // "settings" folder, as in validation.
                                myModuleSettingsFolderPath = myAppFolderPath + @"settings/";
                            }

                            // Same three-step fallback as in validation, now using the stored
                            // prefixes.
                            aFilePath = myModuleSettingsFolderPath + myModuleSettingsFilePreffix + @".xml";
                            if (System.IO.File.Exists(aFilePath) == false)
                            {
                                aFilePath = myModuleSettingsFolderPath + myModuleSettingsDefaultFilePreffix + @".xml";
                            }
                            if (System.IO.File.Exists(aFilePath) == false)
                            {
                                aFilePath = myModuleSettingsFolderPath + @".xml";
                            }

                            // When there is no logs PATH attribute, the logs go beside the
                            // settings folder: the parent of that folder plus "/logs/".
                            if (aLogsFolderPath == "")
                            {
                                DirectoryInfo aDirectoryInfo = new DirectoryInfo(myModuleSettingsFolderPath);
                                if (aDirectoryInfo != null)
                                {
                                    aLogsFolderPath = aDirectoryInfo.Parent.FullName + @"/logs/";
                                }
                            }
                        }

                        // Do second XDocument from external xml settings file
                        {
                            aTaskLog.AddTaskCheckpoint("Load the settings file", TaskResult.TaskResultCriticality.Forced, "");
                            // aXDocument now holds the settings file, and the data module and
                            // document entries below come from it.
                            aXDocument = XDocument.Load(aFilePath);

                            // Datamodules configuration
                            {
                                var aRows = from r in aXDocument.Root.Descendants("DATAMODULE") select r;

                                foreach (XElement aXElement in aRows)
                                {
                                    // Each DATAMODULE becomes an instance named by its NAME
                                    // attribute. Its OLE DB connection string is picked by the
                                    // same instance-then-untagged rule used in validation. A
                                    // module with no candidate entry is still added, without a
                                    // connection string.
                                    DataModuleInstance aDataModuleInstance = new DataModuleInstance(aXElement.Attribute("NAME").Value);

                                    String[] aOptionNames = new String[] { "OLEDB" };

                                    foreach (String aOptionName in aOptionNames)
                                    {
                                        IEnumerable<XElement> aConnectionStrings = from r in aXElement.Descendants("ENTITY")
                                                                              where (r.Attribute("APPLICATIONINSTANCENAME") != null && r.Attribute("APPLICATIONINSTANCENAME").Value.ToUpper() == myApplicationInstanceName.ToUpper())
                                                                                  & (r.Attribute("NAME") != null && r.Attribute("NAME").Value.ToUpper() == aOptionName)
                                                                              select r;
                                        if (aConnectionStrings.Count() == 0)
                                        {
                                            aConnectionStrings = from r in aXElement.Descendants("ENTITY")
                                                            where (r.Attribute("APPLICATIONINSTANCENAME") == null)
                                                                & (r.Attribute("NAME") != null && r.Attribute("NAME").Value.ToUpper() == aOptionName)
                                                            select r;
                                        }

                                        if (aConnectionStrings.Count() > 0)
                                        {
                                            XElement aXConnectionString = aConnectionStrings.ElementAt<XElement>(0);
                                            aDataModuleInstance.AddConnectionString(DataModuleInstance.ConnectionStringKind.OleDb, aXConnectionString.Attribute("VALUE").Value);
                                        }
                                    }

                                    // Replaces any earlier instance whose name matches ignoring
                                    // case.
                                    AddDataModuleInstance(aDataModuleInstance);
                                }
                            }

                            // Documents management
                            {
                                var aRows = from r in aXDocument.Root.Descendants("DIRECTORYDOCUMENT") select r;

                                foreach (XElement aXElement in aRows)
                                {
                                    string aDirectoryDocumentPath = aXElement.Attribute("PATH").Value;

                                    if (aDirectoryDocumentPath == null)
                                    {
                                        aDirectoryDocumentPath = "";
                                    }

                                    // Change node value with the working folder
                                    aDirectoryDocumentPath = aDirectoryDocumentPath.Replace(@"$workingfolder$", myAppFolderPath, StringComparison.OrdinalIgnoreCase);

                                    // A PATH reduced to empty becomes a lone separator; any other
                                    // PATH gets a trailing separator. GetDataModuleInstancePath
                                    // therefore returns a folder ending in a separator for these
                                    // entries.
                                    if (aDirectoryDocumentPath == "")
                                    {
                                        aDirectoryDocumentPath = Path.DirectorySeparatorChar.ToString();
                                    }
                                    else
                                    {
                                        aDirectoryDocumentPath = (aDirectoryDocumentPath.Last() == Path.DirectorySeparatorChar) ? aDirectoryDocumentPath : aDirectoryDocumentPath + Path.DirectorySeparatorChar;
                                    }

                                    // Document directories go into the same table after the data
                                    // modules, so a directory named like a data module replaces
                                    // it.
                                    DataModuleInstance aDataModuleInstance = new DataModuleInstance(aXElement.Attribute("NAME").Value, aDirectoryDocumentPath);
                                    AddDataModuleInstance(aDataModuleInstance);
                                }
                            }

                            // Trace files movement
                            if (!aTaskLog.HasTaskExceptions() & !aTaskLog.HasTaskErrors())
                            {
                                // Récupération du chemin précédent
                                string aPreviousFilepath = myTaskLog.GetLogFilePath(TaskLog.LogMode.Foreground);

                                // The logs folder is stored only here. The trace file becomes
                                // "trace_" plus the lower-cased instance name, so instance "PROD"
                                // gives "trace_prod" in that folder.
                                myModuleLogsFolderPath = aLogsFolderPath;
                                myTaskLog.SetLogFile(myModuleLogsFolderPath + @"/trace_" + myApplicationInstanceName.ToLower(), "", "");

                                // Imdempotent Directory Creation
                                if (Directory.Exists(Path.GetDirectoryName(myTaskLog.GetLogFilePath(TaskLog.LogMode.Foreground))) == false)
                                {
                                    // Creates the target folder, parents included, because
                                    // File.Move needs an existing destination folder.
                                    Directory.CreateDirectory(Path.GetDirectoryName(myTaskLog.GetLogFilePath(TaskLog.LogMode.Foreground)));
                                }

                                // Move log if exists
                                if (File.Exists(aPreviousFilepath) == true)
                                {
                                    // Carries over what the trace has already written under its
                                    // old path. File.Move throws if a file already exists at the
                                    // new path, and the catch records that as a load failure.
                                    File.Move(aPreviousFilepath, myTaskLog.GetLogFilePath(TaskLog.LogMode.Foreground));
                                }
                            }
                        }
                    }

                    // --------------------------
                    // Chargement de _platforminfo
                    // --------------------------
                    if (myLoadingModes.Contains(ApplicationLoadingMode.LoadPlatformInfo_Central))
                    {
                        // Central mode calls the platform web service with the "Application"
                        // credential and takes precedence over Local.
                        aTaskLog.AddTaskCheckpoint("Download (from url or ws) the platform information datas.", TaskResult.TaskResultCriticality.Forced, "");
                        aTaskLog.AddTaskResults(PrivateTryLoadPlatformInformation(ApplicationLoadingMode.LoadPlatformInfo_Central));
                    }
                    else if (myLoadingModes.Contains(ApplicationLoadingMode.LoadPlatformInfo_Local))
                    {
                        aTaskLog.AddTaskCheckpoint("Read the platform information datas from local dataset.", TaskResult.TaskResultCriticality.Forced, "");
                        // Local mode reads data/platform.xml under the application folder, the
                        // file that ExportPlatformInformation writes.
                        aTaskLog.AddTaskResults(PrivateTryLoadPlatformInformation(ApplicationLoadingMode.LoadPlatformInfo_Local));
                    }
                    else
                    {
                        // Création d'une rangée en forçant le fonctionnement en local
                        PlatformDataset.APPLICATIONMODULERow aRow;

                        // With no platform information, one module row is built from the LICENCE
                        // name so that lookups by module name or path still find the standalone
                        // module. The row gets depth and rank 1 and an EXECUTIONPATH of the
                        // upper-cased name plus a backslash, so "Shop" gives "SHOP\".
                        PlatformDataset.APPLICATIONMODULEDataTable aDataTable = this.myLocalPlatformDataset.APPLICATIONMODULE;
                        aRow = aDataTable.NewAPPLICATIONMODULERow();
                        aRow.NAME = myStandaloneApplicationModuleName;
                        aRow.DEPTH = 1;
                        aRow.RANK = 1;
                        aRow.EXECUTIONPATH = myStandaloneApplicationModuleName.ToUpper() + @"\";
                        aRow.KIND = "C";
                        aRow.SUBKIND = "IU";
                        aRow.VISIBILITY = "VISIBLE";
                        aRow.INDEXATION = "C";
                        aRow.PRODUCTKIND = "MO";
                        aRow.DEFAULTUICULTURE = @"fr-FR";
                        aRow.DEFAULTCULTURE = "EN";
                        aRow.BUSINESSLIBRARYSTRING = "BusinessDictionary.xml";

                        // Import du module en mémoire
                        this.myLocalPlatformDataset.APPLICATIONMODULE.AddAPPLICATIONMODULERow(aRow); 
                    }

                    // -----------------------------------------------------
                    // Paramétrage : Chargement du paramétrage local
                    // -----------------------------------------------------
                    if (myLoadingModes.Contains(ApplicationLoadingMode.LoadSettings))
                    {
                        // ---------------------------------------------------
                        // Chargement du fichier de preferences default
                        // ---------------------------------------------------
                        string aDefaultFilePath = myModuleSettingsFolderPath + myModuleSettingsFilePreffix + @"_uidefault.xml";
                        // Same fallback order as in validation: the USER prefix, then the MACHINE
                        // prefix, then the bare "_uidefault.xml" name.
                        if (System.IO.File.Exists(aDefaultFilePath) == false)
                        {
                            aDefaultFilePath = myModuleSettingsFolderPath + myModuleSettingsDefaultFilePreffix + @"_uidefault.xml";
                        }
                        if (System.IO.File.Exists(aDefaultFilePath) == false)
                        {
                            aDefaultFilePath = myModuleSettingsFolderPath + @"_uidefault.xml";
                        }

                        // Cleared only here, so a load without LoadSettings keeps the interface
                        // settings of an earlier load.
                        myLocalUISettings.Clear();
                        aXDocument = XDocument.Load(aDefaultFilePath);

                        aTaskLog.AddTaskCheckpoint("Charge le fichier des thèmes graphiques", TaskResult.TaskResultCriticality.Forced, "");
                        {
                            // Keeps an entry only when its PROVIDERDOMAINID is absent or equals
                            // the impersonated id, and its APPLICATIONINSTANCENAME is absent or
                            // equals the instance name exactly, case counted. With id 7 and
                            // instance "PROD", an entry with PROVIDERDOMAINID 8 is dropped, while
                            // one with only APPLICATIONINSTANCENAME "PROD" is kept. A non-numeric
                            // PROVIDERDOMAINID throws and fails the load.
                            var aNodes = from r in aXDocument.Root.Descendants("ENVIRONMENTUIDEFAULTREGISTRY").Descendants("ENTITY")
                                         where (r.Attribute("PROVIDERDOMAINID") == null || Int64.Parse(r.Attribute("PROVIDERDOMAINID").Value) == myImpersonateDomainId)
                                             & (r.Attribute("APPLICATIONINSTANCENAME") == null || r.Attribute("APPLICATIONINSTANCENAME").Value == ApplicationInstanceName)
                                         select r;

                            if (aNodes != null && aNodes.Count() > 0)
                            {
                                foreach (XElement aRow in aNodes)
                                {
                                    UISetting aUISetting = new UISetting();

                                    // ID and DEFAULTUICULTURE are required attributes; THEME is
                                    // optional and falls back to a built-in theme name.
                                    aUISetting.Id = aRow.Attribute("ID").Value;
                                    aUISetting.DefaultUICulture = aRow.Attribute("DEFAULTUICULTURE").Value;
                                    if (aRow.Attribute("THEME") != null)
                                    {
                                        aUISetting.Theme = aRow.Attribute("THEME").Value;
                                    }
                                    else
                                    {
                                        aUISetting.Theme = "MinLight";
                                    }
                                    if (aRow.Attribute("PROVIDERDOMAINID") != null)
                                    {
                                        aUISetting.ProviderDomainId = Int64.Parse(aRow.Attribute("PROVIDERDOMAINID").Value);
                                    }
                                    if (aRow.Attribute("APPLICATIONINSTANCENAME") != null)
                                    {
                                        aUISetting.ApplicationInstanceName = aRow.Attribute("APPLICATIONINSTANCENAME").Value;
                                    }

                                    // The first entry for an Id wins, and later duplicates in the
                                    // file are skipped silently.
                                    if (myLocalUISettings.ContainsKey(aUISetting.Id) == false)
                                    {
                                        myLocalUISettings.Add(aUISetting.Id, aUISetting);
                                    }
                                }
                            }
                        }

                        // SMTP Server config
                        {
                            // In this mode aXDocument holds the interface-default file, so mail
                            // servers are read from it. The required fields and the duplicate rule
                            // are the same as in the configuration-file branch.
                            var aRows = from r in aXDocument.Root.Descendants("ENVIRONMENTSERVERREGISTRY").Descendants("ENTITY") select r;

                            if (aRows != null && aRows.Count() > 0)
                            {
                                foreach (XElement aRow in aRows)
                                {
                                    EmailAccountSettings aSmtpSettings = new EmailAccountSettings();

                                    aSmtpSettings.Id = aRow.Attribute("ID").Value;
                                    aSmtpSettings.Host = aRow.Attribute("HOST").Value;
                                    aSmtpSettings.Port = Int32.Parse(aRow.Attribute("PORT").Value);
                                    aSmtpSettings.IsDefaultCredentialsUsed = Boolean.Parse(aRow.Descendants("ISDEFAULTCREDENTIALSUSED").FirstOrDefault().Value);
                                    aSmtpSettings.Timeout = Int32.Parse(aRow.Descendants("TIMEOUT").FirstOrDefault().Value);
                                    aSmtpSettings.IsSslEnabled = Boolean.Parse(aRow.Descendants("ISSSLENABLED").FirstOrDefault().Value);
                                    aSmtpSettings.Login = aRow.Descendants("LOGIN").FirstOrDefault().Value;
                                    aSmtpSettings.Password = aRow.Descendants("PASSWORD").FirstOrDefault().Value;

                                    this.myLocalEmailServerSettings.Add(aSmtpSettings.Id.ToUpper(), aSmtpSettings);
                                }
                            }
                        }
                    }

                    if (aTaskLog.HasTaskErrorsOrExceptions() == false)
                    {
                        // The success message is added only when no error or exception was logged;
                        // warnings from platform loading do not block it.
                        aTaskLog.AddTaskMessage("The application is loaded", TaskResult.TaskResultCriticality.Forced, "");
                    }
                }
                catch (Exception aException)
                {
                    aTaskLog.AddTaskException(aException, TaskResult.TaskResultCriticality.Critical, "");
                }
            }

            // Success means no error or exception; warnings alone still count as loaded. The event
            // fires only on success.
            myIsLoadCompleted = !aTaskLog.HasTaskErrorsOrExceptions();
            if (myIsLoadCompleted & (OnLoadCompleted != null))
            {
                OnLoadCompleted(this);
            }

            if (aTaskLog.HasTaskErrorsOrExceptionsOrWarnings())
            {
                myTaskLog.AddTaskResults(aTaskLog);
            }

            // The returned log holds every result of this run, whether or not it was copied to the
            // trace.
            return aTaskLog;
        }

        /// <summary>
        /// Clears the platform dataset, then takes an XML payload and a serialized task log from
        /// either the central web service or data/platform.xml. Eleven tables are filled from the
        /// payload. A missing instance or module ends the method early with an error, while missing
        /// permissions, labels, sections or module languages only warn. It then loads the business
        /// libraries named by this instance's modules into the loaded dictionary.
        /// </summary>
        private TaskLog PrivateTryLoadPlatformInformation(ApplicationLoadingMode aLoadingMode)
        {
            TaskLog aSubTaskLog = new TaskLog(TaskLog.LogMode.Background);
            PTF_CentralInformationService.CentralInformationServiceClient aCentralInformationServiceClient = null;

            try
            {
                DbConnectionManager aDbConnectionManager = new DbConnectionManager(this);
                // Cleared before anything is fetched, so an early return or an exception leaves
                // the tables empty.
                myLocalPlatformDataset.Clear();
                aSubTaskLog.AddTaskCheckpoint("Créate Service Connection", TaskResult.TaskResultCriticality.Forced, "");

                {
                    WebRequestResult aWebRequestResult = null;

                    if (aLoadingMode == ApplicationLoadingMode.LoadPlatformInfo_Central)
                    {
                        // Uses the "Application" credential; when none is configured, an empty
                        // login and password are sent.
                        Credential aCredential = GetCredential("Application");

                        // Instance du client
                        aCentralInformationServiceClient = new PTF_CentralInformationService.CentralInformationServiceClient();

                        // Appel du webservice de récupération des run time
                        aWebRequestResult = aCentralInformationServiceClient.GetApplicationInstanceInformation(aCredential.Login, aCredential.Password, myApplicationInstanceName);
                    }
                    else if (aLoadingMode == ApplicationLoadingMode.LoadPlatformInfo_Local)
                    {
                        // Local mode has no remote log, so an empty TaskLog is serialized and the
                        // check below finds nothing.
                        aWebRequestResult = new WebRequestResult();
                        aWebRequestResult.TaskLog = (new TaskLog()).ToXml();
                        string aFilePath = myAppFolderPath + @"data/platform.xml";
                        string aValue = "";

                        // A missing file leaves the payload as an empty string instead of failing
                        // at this point.
                        if (File.Exists(aFilePath))
                        {
                            StreamReader aStreamReader = new StreamReader(aFilePath);
                            aValue = aStreamReader.ReadToEnd();
                            aStreamReader.Close();
                        }

                        aWebRequestResult.Value = aValue;
                    }

                    if (aWebRequestResult != null)
                    {
                        aSubTaskLog.AddTaskResults(TaskLog.LoadFromXmlString(aWebRequestResult.TaskLog, false, myTaskLog));

                        // Errors reported by the service end the method before any table is
                        // filled.
                        if (aSubTaskLog.HasTaskErrorsOrExceptions())
                        {
                            return aSubTaskLog;
                        }

                        {
                            // The same eleven tables are written by ExportPlatformInformation, so
                            // an exported file can be read back in Local mode.
                            aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, myLocalPlatformDataset, "PERMISSION", false);
                            aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, myLocalPlatformDataset, "APPLICATIONINSTANCE", false);
                            aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, myLocalPlatformDataset, "APPLICATIONMODULEINSTANCE", false);
                            aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, myLocalPlatformDataset, "APPLICATIONMODULEINSTANCE_PLATFORMDOMAIN_ASSIGNEDTO", false);
                            aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, myLocalPlatformDataset, "GLOBALLABEL", false);
                            aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, myLocalPlatformDataset, "APPLICATIONMODULE", false);
                            aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, myLocalPlatformDataset, "APPLICATIONMODULESECTION", false);
                            aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, myLocalPlatformDataset, "APPLICATIONLANGUAGE", false);
                            aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, myLocalPlatformDataset, "APPLICATIONMODULELANGUAGE", false);
                            aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, myLocalPlatformDataset, "APPLICATIONINSTANCE_APPLICATIONLANGUAGE", false);
                            aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, myLocalPlatformDataset, "XWSREGISTRY", false);
                        }

                        if (myLocalPlatformDataset.PERMISSION.Count == 0)
                        {
                            aSubTaskLog.AddTaskWarning("No row is found on the PERMISSION table", TaskResult.TaskResultCriticality.Critical, "PTF");
                        }
                        // With no APPLICATIONINSTANCE row the method stops here with an error. A
                        // missing APPLICATIONMODULEINSTANCE is also an error but does not stop it,
                        // while empty PERMISSION and GLOBALLABEL tables only warn.
                        if (myLocalPlatformDataset.APPLICATIONINSTANCE.Count == 0)
                        {
                            aSubTaskLog.AddTaskError("No row is found on the APPLICATIONINSTANCE table with which NAME ==> " +
                                myApplicationInstanceName + @".", TaskResult.TaskResultCriticality.Critical, "", "", "PTF");
                            return aSubTaskLog;
                        }

                        if (myLocalPlatformDataset.APPLICATIONMODULEINSTANCE.Count == 0)
                        {
                            aSubTaskLog.AddTaskError("No row is found on the APPLICATIONMODULEINSTANCE table with which NAME ==> " +
                                myApplicationInstanceName + @".", TaskResult.TaskResultCriticality.Critical, "", "", "PTF");
                        }
                        else
                        {
                            // The execution level is taken from the first instance row, but only
                            // when module instances exist.
                            myExecutionLevel = PrivateGetExecutionLevel();
                        }

                        if (myLocalPlatformDataset.GLOBALLABEL.Count == 0)
                        {
                            aSubTaskLog.AddTaskWarning("No row is found on the GLOBALLABEL table with which NAME ==> " +
                                myApplicationInstanceName + @".", TaskResult.TaskResultCriticality.Critical, "PTF");
                        }

                        if (myLocalPlatformDataset.APPLICATIONMODULE.Count == 0)
                        {
                            aSubTaskLog.AddTaskError("No row is found on the APPLICATIONMODULE table with which NAME ==> " +
                                myApplicationInstanceName + @".", TaskResult.TaskResultCriticality.Critical, "", "", "PTF");
                            return aSubTaskLog;
                        }

                        // Chargement complémentaire
                        var aJoinedRows =
                        from r in myLocalPlatformDataset.APPLICATIONMODULE.Join
                        (
                            myLocalPlatformDataset.APPLICATIONMODULEINSTANCE,
                            o1 => o1.ID,
                            o2 => o2.APPLICATIONMODULE_ID, (o1, o2) => new { o1, o2 }
                        ).Join
                        (
                           myLocalPlatformDataset.APPLICATIONINSTANCE,
                           o1 => o1.o2.APPLICATIONINSTANCE_ID,
                           o2 => o2.ID, (o1, o2) => new { o1, o2 }
                        )
                        where (r.o2.NAME == myApplicationInstanceName)
                        select r;

                        // Keeps the modules that have an instance in the loaded application
                        // instance. A module linked through several instances appears once per
                        // instance, and the deduplication below absorbs the repeats.
                        var aApplicationModules = from res in aJoinedRows select res.o1.o1;
                        List<PlatformDataset.APPLICATIONMODULERow> aApplicationModuleRows = aApplicationModules.ToList<PlatformDataset.APPLICATIONMODULERow>();

                        List<string> aBusinessLibraryStrings = new List<string>();
                        foreach (PlatformDataset.APPLICATIONMODULERow aRow in aApplicationModuleRows)
                        {
                            if (aRow.IsBUSINESSLIBRARYSTRINGNull() == false)
                            {
                                // Library names are split on commas, trimmed and deduplicated
                                // by exact text, so "A, B" and "A,B" give the same entries.
                                List<string> aRowBusinessLibraryStrings = aRow.BUSINESSLIBRARYSTRING.Split(new[] { ',' }).Select(e => e.Trim()).ToList();
                                foreach (string aBusinessLibraryString in aRowBusinessLibraryStrings)
                                {
                                    // Duplicates are detected by exact, case-sensitive text, so
                                    // "Lib" and "LIB" both stay.
                                    if (aBusinessLibraryStrings.Contains(aBusinessLibraryString) == false)
                                    {
                                        aBusinessLibraryStrings.Add(aBusinessLibraryString);
                                    }
                                }
                            }
                        }

                        // Load references
                        aSubTaskLog.AddTaskResults(myLoadedBusinessDictionary.Load(aBusinessLibraryStrings, new List<RuntimeDynamicBusinessDictionary.LoadingMode>() { RuntimeDynamicBusinessDictionary.LoadingMode.All }, myDictionaryLoadingSources, myAppLibraryFolderPath));

                        // Empty section and module-language tables only warn, so the load still
                        // succeeds without them.
                        if (myLocalPlatformDataset.APPLICATIONMODULESECTION.Count == 0)
                        {
                            aSubTaskLog.AddTaskWarning("No row is found on the APPLICATIONMODULESECTION table with which NAME ==> " +
                                myApplicationInstanceName + @".", TaskResult.TaskResultCriticality.Critical, "PTF");
                        }

                        if (myLocalPlatformDataset.APPLICATIONMODULELANGUAGE.Count == 0)
                        {
                            aSubTaskLog.AddTaskWarning("No row is found on the APPLICATIONMODULELANGUAGE table with which NAME ==> " +
                                myApplicationInstanceName + @".", TaskResult.TaskResultCriticality.Critical, "PTF");
                        }
                    }
                }
            }
            catch (Exception aException)
            {
                aSubTaskLog.AddTaskException(aException, TaskResult.TaskResultCriticality.Critical, "");
            }
            finally
            {
                // The client is closed whether the call succeeded or threw; in Local mode it was
                // never created.
                if (aCentralInformationServiceClient != null)
                {
                    aCentralInformationServiceClient.Close();
                }
            }

            return aSubTaskLog;
        }

        /// <summary>
        /// Replaces the NEWS table with news fetched for the impersonated domain using the "Portal"
        /// credential, filtered by visibility, languages, groups and keywords and limited by
        /// aLimitNumber. NEWS is emptied first, so any failure leaves it empty: a null list, an
        /// error log from the service or an exception. Exceptions are swallowed, and nothing tells
        /// the caller whether the refresh worked.
        /// </summary>
        public void RefreshNews(BusinessObjectVisibility aVisibility, List<string> someLanguageCodes, List<string> someNewsGroups, List<string> someKeyWords, int aLimitNumber)
        {
            this.myLocalBusinessDataset.NEWS.Clear();

            DbConnectionManager aDbConnectionManager = new DbConnectionManager(this);
            ENT_CentralInformationService.CentralInformationServiceClient aCentralInformationServiceClient = null;

            try
            {
                aCentralInformationServiceClient = new ENT_CentralInformationService.CentralInformationServiceClient(); 
                Credential aCredential = GetCredential("Portal");
                WebRequestResult aWebRequestResult = aCentralInformationServiceClient.GetNews(myImpersonateDomainId, aCredential.Login, aCredential.Password, aLimitNumber,
                    aVisibility, someLanguageCodes.ToArray(), someNewsGroups.ToArray(), someKeyWords.ToArray()); 
                TaskLog aSubTaskLog = TaskLog.LoadFromXmlString(aWebRequestResult.TaskLog, false, myTaskLog);

                if (aSubTaskLog.HasTaskErrorsOrExceptions() == false)
                {
                    // NEWS is filled only when the service's own log holds no error or exception.
                    aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, myLocalBusinessDataset, "NEWS", false);
                }
            }
            catch
            {
                // On any exception only the connection manager is closed; the exception is neither
                // rethrown nor logged.
                aDbConnectionManager.CloseConnection();
            }
            finally
            {
                if (aCentralInformationServiceClient != null)
                {
                    aCentralInformationServiceClient.Close();
                }
            }
        }

        /// <summary>
        /// Asks the central service for the latest stand-alone module versions matching the
        /// currency, languages, module names, groups and operating systems, using the "Portal"
        /// credential. It returns a new dataset with six tables filled. The client is built outside
        /// the try, so a failure there reaches the caller. Failures of the call itself are
        /// swallowed and yield an empty or partly filled dataset.
        /// </summary>
        public SWHDataset GetSWHModuleInformation(string aCurrencyCode, List<string> someLanguageCodes,
            List<string> someModuleNames, List<string> someModuleGroupNames, List<string> someOperatingSystems)
        {
            SWHDataset aSWHDataset = new SWHDataset();
            aSWHDataset.Clear();

            SWH_CentralService.CentralServiceClient aCentralServiceClient = new SWH_CentralService.CentralServiceClient();
            Credential aCredential = GetCredential("Portal");

            try
            {
                WebRequestResult aWebRequestResult = aCentralServiceClient.GetLastStandAloneVersions(aCredential.Login, aCredential.Password,
                    aCurrencyCode, someLanguageCodes.ToArray(), someModuleNames.ToArray(), someModuleGroupNames.ToArray(), someOperatingSystems.ToArray());
                DbConnectionManager aDbConnectionManager = new DbConnectionManager(this);
                TaskLog aSubTaskLog = TaskLog.LoadFromXmlString(aWebRequestResult.TaskLog, false, myTaskLog);

                if (aSubTaskLog.HasTaskErrorsOrExceptions() == false)
                {
                    // These six tables are filled only when the service's log holds no error or
                    // exception.
                    aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, aSWHDataset, "XSWHAPPLICATIONMODULE", false);
                    aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, aSWHDataset, "XSWHAPPLICATIONMODULEGROUP", false);
                    aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, aSWHDataset, "XSWHARCHITECTURE", false);
                    aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, aSWHDataset, "XSWHENVIRONMENT", false);
                    aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, aSWHDataset, "XSWHOPERATINGSYSTEM", false);
                    aDbConnectionManager.UpdateDataTableFromXml(aWebRequestResult.Value, aSWHDataset, "APPLICATIONLANGUAGE", false);
                }

                // Skipped when an earlier line throws, since the empty catch follows.
                aDbConnectionManager.CloseConnection();
            }
            catch
            { }
            finally
            {
                if (aCentralServiceClient != null)
                {
                    aCentralServiceClient.Close();
                }
            }

            return aSWHDataset;
        }

        /// <summary>
        /// Writes the platform tables to the same data\platform.xml that local loading reads,
        /// creating the folder if needed.
        /// </summary>
        public draretra.system.tracking.TaskLog ExportPlatformInformation()
        {
            TaskLog aSubTaskLog = new TaskLog();
            StreamWriter aStreamWriter = null;

            try
            {
                string aFilePath = myAppFolderPath + @"data/platform.xml";
                
                // Export des rangées de la librairie
                string aDatasetString = "";
                DbConnectionManager aDbConnectionManager = new DbConnectionManager(this);

                // Each table is serialized with the same flag and appended in the order the local
                // loader reads them. The whole is then wrapped in one NewDataSet root so the file
                // holds a single XML document.
                aDatasetString += aDbConnectionManager.GetDataTableToXml(myLocalPlatformDataset.PERMISSION, true);
                aDatasetString += aDbConnectionManager.GetDataTableToXml(myLocalPlatformDataset.APPLICATIONINSTANCE, true);
                aDatasetString += aDbConnectionManager.GetDataTableToXml(myLocalPlatformDataset.APPLICATIONMODULEINSTANCE, true);
                aDatasetString += aDbConnectionManager.GetDataTableToXml(myLocalPlatformDataset.APPLICATIONMODULEINSTANCE_PLATFORMDOMAIN_ASSIGNEDTO, true);
                aDatasetString += aDbConnectionManager.GetDataTableToXml(myLocalPlatformDataset.GLOBALLABEL, true);
                aDatasetString += aDbConnectionManager.GetDataTableToXml(myLocalPlatformDataset.APPLICATIONMODULE, true);
                aDatasetString += aDbConnectionManager.GetDataTableToXml(myLocalPlatformDataset.APPLICATIONMODULESECTION, true);
                aDatasetString += aDbConnectionManager.GetDataTableToXml(myLocalPlatformDataset.APPLICATIONLANGUAGE, true);
                aDatasetString += aDbConnectionManager.GetDataTableToXml(myLocalPlatformDataset.APPLICATIONMODULELANGUAGE, true);
                aDatasetString += aDbConnectionManager.GetDataTableToXml(myLocalPlatformDataset.Tables["APPLICATIONINSTANCE_APPLICATIONLANGUAGE"], true);
                aDatasetString += aDbConnectionManager.GetDataTableToXml(myLocalPlatformDataset.Tables["XWSREGISTRY"], true);
                aDatasetString = @"<NewDataSet>" + aDatasetString + @"</NewDataSet>";

                // Creates the data folder when it is missing, so the write below works in a fresh
                // application folder.
                if (System.IO.Directory.Exists(Path.GetDirectoryName(aFilePath)) == false)
                {
                    System.IO.Directory.CreateDirectory(Path.GetDirectoryName(aFilePath));
                }

                // StreamWriter with only a path overwrites any existing file instead of appending
                // to it.
                aStreamWriter = new StreamWriter(aFilePath);
                aStreamWriter.Write(aDatasetString);
                aStreamWriter.Close();
            }
            catch (Exception aException)
            {
                // Any failure, including a write error, is returned in the log instead of being
                // thrown.
                aSubTaskLog.AddTaskException(aException, TaskResult.TaskResultCriticality.Critical, "");
            }
            finally
            {
                if (aStreamWriter != null)
                {
                    aStreamWriter.Close();
                }
            }

            return aSubTaskLog;
        }

        #endregion


        #region Methods : Secutity
        
        /// <summary>
        /// Draws each character from 62 letters and digits. Each draw reads four random bytes from
        /// a cryptographic generator as an unsigned integer and takes it modulo 62; a value of 65
        /// gives index 3, which is 'D'. A length of 0 returns an empty string, and a negative
        /// length throws when the array is created.
        /// </summary>
        public static string GetRandomPassword(int aLength)
        {
            string aPossibilities = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            char[] aPasswordChars = new char[aLength];

            using (RNGCryptoServiceProvider aRandom = new RNGCryptoServiceProvider())
            {
                byte[] aBuffer = new byte[4];

                for (int i = 0; i < aLength; ++i)
                {
                    aRandom.GetBytes(aBuffer);
                    uint aValue = BitConverter.ToUInt32(aBuffer, 0);
                    aPasswordChars[i] = aPossibilities[(int)(aValue % (uint)aPossibilities.Length)];
                }
            }

            return new String(aPasswordChars);
        }
    
        #endregion

    }
}
