/*
 * Keeps a visitor's settings in memory as a Hashtable of VisitorSettingsObject entries, keyed by
 * the uppercased module name, a backslash and the setting name, so every lookup ignores case.
 * Lookups either name the module or, through GetSettingsObjectWithName, try the current base
 * module and then SESSION. Load reads an XML file at the platform folder plus Visitors/<visitor
 * Id>/settings.xml. It adds the settings of the logged-in user's block through AddSettingsObject,
 * which replaces any entry with the same key. Save writes the table back as one root element with
 * one child per module available to the log visitor. Both depend on the session manager taken from
 * the visitor in the constructor.
 */
namespace alrorio.session
{
    using draretra.system.tracking;
    using alrorio.application;
    using alrorio.data.platform;
    using System;
    using System.Collections;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;

    [XmlRoot(ElementName="visitor.settings", IsNullable=false, Namespace="http://www.w3.org/2001/galdevio.xsd"), XmlType("VisitorSettings", Namespace="http://www.w3.org/2001/galdevio.xsd")]
    [Serializable]
    public class VisitorSettings
    {
        /// <summary>
        /// Excluded from runtime serialization, as is mySessionManager, so a serialized instance
        /// carries only the settings table.
        /// </summary>
        [NonSerialized]
        private Visitor myVisitor;
        [NonSerialized]
        private SessionManager mySessionManager;
        /// <summary>
        /// Maps uppercase keys such as SALES\PAGESIZE to VisitorSettingsObject instances; the
        /// constructor starts it empty.
        /// </summary>
        private Hashtable mySettingsObjects = new Hashtable();

        public VisitorSettings(Visitor aVisitor)
        {
            mySettingsObjects = new Hashtable();
            this.myVisitor = aVisitor;
            // A null visitor leaves the session manager null too. GetSettingsFilePath then returns
            // an empty string, and Load and the name-only lookups throw NullReferenceException
            // when they reach into the manager.
            if (this.myVisitor != null)
            {
                this.mySessionManager = this.myVisitor.SessionManager;
            }
        }

        /// <summary>
        /// Returns the field itself, not a copy, so callers that add or remove entries change these
        /// settings directly.
        /// </summary>
        public Hashtable SettingsObjects
        {
            get
            {
                return this.mySettingsObjects;
            }
        }

        /// <summary>
        /// Returns an empty string unless both the visitor and its session manager are present. For
        /// visitor Id 42 the result is the platform folder followed by Visitors/42/settings.xml.
        /// </summary>
        public string GetSettingsFilePath()
        {
            string settingsFilePath = "";
            if ((this.mySessionManager != null) && (this.myVisitor != null))
            {
                settingsFilePath = this.mySessionManager.GetPlatformFolderPath() + @"Visitors/" + this.myVisitor.Id + @"/settings.xml";
            }
            return settingsFilePath;
        }

        /// <summary>
        /// For the visitor Id 42 example this is the platform folder plus Visitors/42, the folder
        /// Save creates when it is missing.
        /// </summary>
        public string GetSettingsFileFolder()
        {
            return Path.GetDirectoryName(this.GetSettingsFilePath());
        }

        /// <summary>
        /// Collects the entries whose stored module name equals the uppercased argument, keyed
        /// again by GetKey. Because the constructor uppercases module names, the argument sales
        /// matches objects made with Sales. Save calls this once per available module.
        /// </summary>
        private Hashtable GetSettingsObjectsForModule(string aApplicationModuleName)
        {
            Hashtable moduleSettingsObjects = new Hashtable();
            foreach (DictionaryEntry entry in this.mySettingsObjects)
            {
                VisitorSettingsObject settingsObject = (VisitorSettingsObject) entry.Value;
                if (settingsObject.ApplicationModuleName == aApplicationModuleName.ToUpper())
                {
                    moduleSettingsObjects.Add(settingsObject.GetKey(), settingsObject);
                }
            }
            return moduleSettingsObjects;
        }

        public Hashtable GetSettingsObjects()
        {
            return this.mySettingsObjects;
        }

        /// <summary>
        /// The key is built as AddSettingsObject builds it, so sales and pagesize find an entry
        /// added as Sales and PageSize; a missing key gives null.
        /// </summary>
        public VisitorSettingsObject GetSettingsObject(string aApplicationModuleName, string aObjectName)
        {
            string key = (aApplicationModuleName + @"\" + aObjectName).ToUpper();
            return (this.mySettingsObjects.Contains(key) ? ((VisitorSettingsObject) this.mySettingsObjects[key]) : null);
        }

        /// <summary>
        /// With base module Sales and name pageSize, this looks up SALES\PAGESIZE and, if that is
        /// absent, SESSION\PAGESIZE, returning null when neither exists. It reads the current
        /// visitor through the session manager, so the manager must not be null.
        /// </summary>
        public VisitorSettingsObject GetSettingsObjectWithName(string aObjectName)
        {
            VisitorSettingsObject settingsObject = null;
            string key = "";
            if (this.mySessionManager.CurrentVisitor.Navigation.CurrentBaseApplicationModule != null)
            {
                key = (this.mySessionManager.CurrentVisitor.Navigation.CurrentBaseApplicationModule.Name + @"\" + aObjectName).ToUpper();
            }
            if ((key != "") && this.mySettingsObjects.Contains(key))
            {
                return (VisitorSettingsObject) this.mySettingsObjects[key];
            }
            key = @"SESSION\" + aObjectName.ToUpper();
            if (this.mySettingsObjects.Contains(key))
            {
                settingsObject = (VisitorSettingsObject) this.mySettingsObjects[key];
            }
            return settingsObject;
        }

        public bool IsSettingsObjectExists(string aApplicationModuleName, string aObjectName)
        {
            string key = (aApplicationModuleName + @"\" + aObjectName).ToUpper();
            return this.mySettingsObjects.Contains(key);
        }

        /// <summary>
        /// The current base module is checked first, then SESSION, as GetSettingsObjectWithName
        /// looks them up.
        /// </summary>
        public bool IsSettingObjectExists(string aObjectName)
        {
            string key = "";
            if (this.mySessionManager.CurrentVisitor.Navigation.CurrentBaseApplicationModule != null)
            {
                key = (this.mySessionManager.CurrentVisitor.Navigation.CurrentBaseApplicationModule.Name + @"\" + aObjectName).ToUpper();
            }
            else
            {
                // Without a base module, both checks below use the same SESSION key.
                key = @"SESSION\" + aObjectName.ToUpper();
            }
            return this.mySettingsObjects.Contains(key) || this.mySettingsObjects.Contains(@"SESSION\" + aObjectName.ToUpper());
        }

        /// <summary>
        /// Returns null for a missing key, so callers can tell an absent setting from one stored
        /// with an empty value.
        /// </summary>
        public string GetSettingsObjectValue(string aApplicationModuleName, string aObjectName)
        {
            string key = (aApplicationModuleName + @"\" + aObjectName).ToUpper();
            string settingValue = null;
            if (this.mySettingsObjects.Contains(key))
            {
                settingValue = ((VisitorSettingsObject) this.mySettingsObjects[key]).Value;
            }
            return settingValue;
        }

        public VisitorSettingsObject AddSettingsObject(string aApplicationModuleName, string aObjectName, string aSettingValue)
        {
            VisitorSettingsObject settingsObject = new VisitorSettingsObject(aApplicationModuleName, aObjectName, aSettingValue);
            // Removing first keeps Hashtable.Add from throwing on an existing key. Adding the same
            // module and name twice therefore replaces the earlier entry, and the last value wins.
            this.RemoveSettingsObject(aApplicationModuleName, aObjectName);
            string key = (aApplicationModuleName + @"\" + aObjectName).ToUpper();
            this.mySettingsObjects.Add(key, settingsObject);
            return settingsObject;
        }

        public bool RemoveSettingsObject(string aApplicationModuleName, string aObjectName)
        {
            bool removed = false;
            string key = (aApplicationModuleName + @"\" + aObjectName).ToUpper();
            if (this.mySettingsObjects.ContainsKey(key))
            {
                this.mySettingsObjects.Remove(key);
                removed = true;
            }
            return removed;
        }

        /// <summary>
        /// Returns a child log of the session's task log. With no log visitor, or when the session
        /// is not logged in, it returns that log at once without reading the file.
        /// </summary>
        public TaskLog Load()
        {
            TaskLog log = new TaskLog(this.mySessionManager.TaskLog, TaskLog.LogMode.Default);
            Visitor logVisitor = this.mySessionManager.LogVisitor;
            if (logVisitor == null)
            {
                return log;
            }
            bool isLogged = this.mySessionManager.IsLogged;
            if (!isLogged)
            {
                return log;
            }
            string taskTitle = "";
            // For visitor 42 and log visitor 7 the element name is visitorsettings_42_7.
            string taskElementName = "visitorsettings_" + this.myVisitor.Id + "_" + this.mySessionManager.LogVisitor.Id;
            string taskContext = "";
            log.Task_SetGeneralProperties(taskTitle, taskElementName, taskContext);
            string settingsFilePath = this.GetSettingsFilePath();
            // A missing file is not an error: the table stays as it is and the log ends at Ok.
            if (File.Exists(settingsFilePath))
            {
                try
                {
                    PlatformDataset platformDataset = this.mySessionManager.ApplicationManager.PlatformDataset;
                    XmlDocument document = new XmlDocument();
                    // With no resolver, external DTDs or entities named in the file are not
                    // fetched during loading.
                    document.XmlResolver = null;
                    document.Load(settingsFilePath);
                    log.AddTaskCheckpoint("visitorsettings_file_loaded", TaskResult.TaskResultCriticality.None, this.mySessionManager.CurrentVisitor.Navigation.GetCurrentApplicationModuleName());
                    // Evaluated from the document node, this path matches the root element when it
                    // is named visitor.ApplicationModule, the element Save writes.
                    XmlNodeList userNodes = document.SelectNodes("visitor.ApplicationModule");
                    foreach (XmlNode userNode in userNodes)
                    {
                        // Blocks without an ID are skipped, so their settings are never loaded;
                        // Save writes such a block when the log visitor has no platform user.
                        if (userNode.Attributes["ID"] == null)
                        {
                            continue;
                        }
                        // Only the block whose uppercased ID equals the text of the log visitor's
                        // platform user ID is read.
                        if (userNode.Attributes["ID"].InnerText.ToUpper() != this.mySessionManager.LogVisitor.PlatformUser.ID.ToString())
                        {
                            continue;
                        }
                        XmlNodeList moduleNodes = userNode.SelectNodes("visitor.ApplicationModuleSetting");
                        foreach (XmlNode moduleNode in moduleNodes)
                        {
                            string applicationModuleName = "";
                            if (moduleNode.Attributes["Name"] != null)
                            {
                                applicationModuleName = moduleNode.Attributes["Name"].InnerText;
                            }
                            // Doubling apostrophes keeps the DataTable.Select literal valid:
                            // Team's View becomes NAME = 'Team''s View'. Modules missing from the
                            // platform's APPLICATIONMODULE table are skipped along with all their
                            // settings.
                            DataRow[] rows = platformDataset.APPLICATIONMODULE.Select("NAME = '" + applicationModuleName.Replace("'", "''") + "'");
                            if (rows.Count() > 0)
                            {
                                XmlNodeList settingNodes = moduleNode.SelectNodes("visitor.Settings");
                                foreach (XmlNode settingNode in settingNodes)
                                {
                                    string objectName = "";
                                    string settingValue = "";
                                    if (settingNode.Attributes["Name"] != null)
                                    {
                                        objectName = settingNode.Attributes["Name"].InnerText;
                                    }
                                    // The value is the element's whole text. A setting without a
                                    // Name attribute is stored under an empty object name, giving
                                    // a key such as SALES\.
                                    settingValue = settingNode.InnerText;
                                    // The table is not cleared first. Loaded settings replace only
                                    // entries with the same key, and a later duplicate in the file
                                    // overrides an earlier one.
                                    this.AddSettingsObject(applicationModuleName, objectName, settingValue);
                                }
                            }
                        }
                        // Only the first block with a matching ID is read.
                        break;
                    }
                }
                catch (Exception exception)
                {
                    // Settings added before the failure stay in the table; the recorded exception
                    // sets the result level to Error below.
                    log.AddTaskException(exception, TaskResult.TaskResultCriticality.Error, this.mySessionManager.CurrentVisitor.Navigation.GetCurrentApplicationModuleName());
                }
            }
            log.SetResultLevel((!log.HasTaskExceptions() && !log.HasTaskErrors()) ? TaskResult.TaskResultLevel.Ok : TaskResult.TaskResultLevel.Error);
            // Parent results are merged only when this log has no exceptions, errors or warnings.
            if (!log.HasTaskExceptions() && !log.HasTaskErrors() && !log.HasTaskWarnings())
            {
                this.mySessionManager.TaskLog.MergeParentTaskResults();
            }
            return log;
        }

        /// <summary>
        /// Returns false on failure after recording the exception as Minor on the session's task
        /// log.
        /// </summary>
        public bool Save()
        {
            bool saved = false;
            try
            {
                XmlElement moduleElement;
                XmlElement settingElement;
                string settingsFilePath = this.GetSettingsFilePath();
                // Creates the Visitors/<Id> folder under the platform folder the first time
                // settings are saved.
                if (!Directory.Exists(Path.GetDirectoryName(settingsFilePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(settingsFilePath));
                }
                XmlDocument document = new XmlDocument();
                XmlElement userElement = document.CreateElement("visitor.ApplicationModule", "");
                // Without a platform user the root gets no ID attribute, and Load then skips the
                // block.
                if (this.mySessionManager.LogVisitor.PlatformUser != null)
                {
                    userElement.SetAttribute("ID", this.mySessionManager.LogVisitor.PlatformUser.ID.ToString());
                }
                // Only modules available to the log visitor get an element. Settings stored under
                // any other module name, such as SESSION when it is not among those modules, are
                // left out of the file.
                foreach (VisitorApplicationModule module in this.mySessionManager.LogVisitor.AvailableApplicationModules)
                {
                    moduleElement = (XmlElement) userElement.AppendChild(document.CreateElement("visitor.ApplicationModuleSetting", ""));
                    moduleElement.SetAttribute("Name", module.Name);
                    Hashtable moduleSettingsObjects = this.GetSettingsObjectsForModule(module.Name);
                    foreach (DictionaryEntry entry in moduleSettingsObjects)
                    {
                        VisitorSettingsObject settingsObject = (VisitorSettingsObject) entry.Value;
                        settingElement = (XmlElement) moduleElement.AppendChild(document.CreateElement("visitor.Settings", ""));
                        settingElement.SetAttribute("Name", settingsObject.Name);
                        settingElement.InnerText = settingsObject.Value;
                    }
                }
                document.AppendChild(userElement);
                // The new document overwrites the whole file, so anything not written above is
                // gone from disk.
                document.Save(settingsFilePath);
                saved = true;
            }
            catch (Exception exception)
            {
                saved = false;
                this.mySessionManager.TaskLog.AddTaskException(exception, TaskResult.TaskResultCriticality.Minor, "");
            }
            return saved;
        }
    }
}
