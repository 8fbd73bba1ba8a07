using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using draretra.system.script;
using draretra.system.tracking;

using alrorio.application;
using alrorio.data.session;
using alrorio.database;

using PLATFORMUSERRow = alrorio.data.session.SessionDataset.PLATFORMUSERRow;
using PLATFORMUSERCONTACTRow = alrorio.data.session.SessionDataset.PLATFORMUSERCONTACTRow;
using PLATFORMUSERWORKGROUPRow = alrorio.data.session.SessionDataset.PLATFORMUSERWORKGROUPRow;

namespace alrorio.session
{
    /// <summary>
    /// Session of an application instance: its visitors, its trace, its database connection and
    /// the session data (users, domains, contacts, profiles, rules and workgroups).
    /// </summary>
    public class SessionManager
    {
        #region Members

        ApplicationManager myApplicationManager;
        SessionDataset mySessionDataset = new SessionDataset();
        TaskLog myTaskLog;
        DbConnectionManager myDbConnectionManager;
        Visitor myCurrentVisitor;
        Visitor myLogVisitor;

        #endregion

        #region Constructors

        /// <summary>
        /// Opens a session of the application instance; it starts with an anonymous visitor, both
        /// current and logged.
        /// </summary>
        public SessionManager(ApplicationManager aApplicationManager)
        {
            myApplicationManager = aApplicationManager;
            myTaskLog = new TaskLog(aApplicationManager.TaskLog);
            myDbConnectionManager = new DbConnectionManager(this);
            myCurrentVisitor = new Visitor(null, "", "", this);
            myLogVisitor = myCurrentVisitor;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Application instance of the session.
        /// </summary>
        public ApplicationManager ApplicationManager
        {
            get { return myApplicationManager; }
        }

        /// <summary>
        /// Script interpreter of the application instance.
        /// </summary>
        public ScriptInterpreter ScriptInterpreter
        {
            get { return myApplicationManager.ScriptInterpreter; }
        }

        /// <summary>
        /// Trace of the session, a child of the application's trace.
        /// </summary>
        public TaskLog TaskLog
        {
            get { return myTaskLog; }
        }

        /// <summary>
        /// Database connection of the session.
        /// </summary>
        public DbConnectionManager DbConnectionManager
        {
            get { return myDbConnectionManager; }
        }

        /// <summary>
        /// Users, domains, contacts, profiles, rules and workgroups known to the session.
        /// </summary>
        public SessionDataset SessionDataset
        {
            get { return mySessionDataset; }
            set { mySessionDataset = value; }
        }

        /// <summary>
        /// Visitor the session currently works for.
        /// </summary>
        public Visitor CurrentVisitor
        {
            get { return myCurrentVisitor; }
            set { myCurrentVisitor = value; }
        }

        /// <summary>
        /// Visitor who opened the session.
        /// </summary>
        public Visitor LogVisitor
        {
            get { return myLogVisitor; }
            set { myLogVisitor = value; }
        }

        /// <summary>
        /// True when the visitor who opened the session is a platform user.
        /// </summary>
        public bool IsLogged
        {
            get { return myLogVisitor != null && myLogVisitor.PlatformUser != null; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Platform folder (the settings folder of the instance, else its application folder),
        /// ending with a separator.
        /// </summary>
        public string GetPlatformFolderPath()
        {
            string lPath = myApplicationManager.GetSettingsFolderPath();
            if (lPath == "")
                lPath = myApplicationManager.ApplicationFolderPath;

            return lPath.EndsWith("\\") || lPath.EndsWith("/") ? lPath : lPath + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// UI culture of the instance's UI setting, or "" when none is set.
        /// </summary>
        public string GetDefaultUICulture()
        {
            return myApplicationManager.GetDomainLocalUISetting(new UISetting("", "", "")).DefaultUICulture ?? "";
        }

        /// <summary>
        /// Saves the settings of the current visitor.
        /// </summary>
        public void SaveSettings()
        {
            if (myCurrentVisitor != null)
                myCurrentVisitor.Settings.Save();
        }

        /// <summary>
        /// Primary contacts with the given id.
        /// </summary>
        public List<PLATFORMUSERCONTACTRow> GetPrimaryContactsWhereId(long aId)
        {
            return mySessionDataset.PLATFORMUSERCONTACT.Where(e => e.ISPRIMARY && e.ID == aId).ToList();
        }

        /// <summary>
        /// Primary contacts with the given name (case ignored).
        /// </summary>
        public List<PLATFORMUSERCONTACTRow> GetPrimaryContactsWhereName(string aName)
        {
            return mySessionDataset.PLATFORMUSERCONTACT.Where(e => e.ISPRIMARY && !e.IsNAMENull() && IsSameName(e.NAME, aName)).ToList();
        }

        /// <summary>
        /// Primary contacts of the user with the given id.
        /// </summary>
        public List<PLATFORMUSERCONTACTRow> GetPrimaryContactsWhereUserWithId(long aUserId)
        {
            return GetPrimaryContactsOfUsers(e => e.ID == aUserId);
        }

        /// <summary>
        /// Primary contacts of the users with the given login (case ignored).
        /// </summary>
        public List<PLATFORMUSERCONTACTRow> GetPrimaryContactsWhereUserWithLogin(string aLogin)
        {
            return GetPrimaryContactsOfUsers(e => IsSameName(e["LOGIN"] as string, aLogin));
        }

        /// <summary>
        /// Primary contacts of the members of the workgroup with the given id.
        /// </summary>
        public List<PLATFORMUSERCONTACTRow> GetPrimaryContactsWhereUserWorkgroupsWithId(long aUserWorkgroupId)
        {
            return GetPrimaryContactsOfWorkgroups(e => e.ID == aUserWorkgroupId);
        }

        /// <summary>
        /// Primary contacts of the members of the workgroups with the given name (case ignored).
        /// </summary>
        public List<PLATFORMUSERCONTACTRow> GetPrimaryContactsWhereUserWorkgroupsWithName(string aUserWorkgroupName)
        {
            return GetPrimaryContactsOfWorkgroups(e => IsSameName(e["NAME"] as string, aUserWorkgroupName));
        }

        /// <summary>
        /// Primary contacts of the users of the domain with the given id.
        /// </summary>
        public List<PLATFORMUSERCONTACTRow> GetPrimaryContactsWhereUserWithDomainId(long aDomainId)
        {
            return GetPrimaryContactsOfUsers(e => e.PLATFORMDOMAIN_ID == aDomainId);
        }

        /// <summary>
        /// Primary contacts of the users of the domain with the given name (case ignored).
        /// </summary>
        public List<PLATFORMUSERCONTACTRow> GetPrimaryContactsWhereUserWithDomainName(string aDomainName)
        {
            return GetPrimaryContactsOfUsers(e => e.PLATFORMDOMAINRow != null && IsSameName(e.PLATFORMDOMAINRow["NAME"] as string, aDomainName));
        }

        private List<PLATFORMUSERCONTACTRow> GetPrimaryContactsOfUsers(Func<PLATFORMUSERRow, bool> aUserCondition)
        {
            return mySessionDataset.PLATFORMUSER.Where(aUserCondition).SelectMany(e => e.GetPLATFORMUSERCONTACTRows()).Where(e => e.ISPRIMARY).ToList();
        }

        private List<PLATFORMUSERCONTACTRow> GetPrimaryContactsOfWorkgroups(Func<PLATFORMUSERWORKGROUPRow, bool> aWorkgroupCondition)
        {
            List<long> lMemberIds = mySessionDataset.PLATFORMUSERWORKGROUP.Where(aWorkgroupCondition).SelectMany(e => e.GetPLATFORMUSER_PLATFORMUSERWORKGROUP_ASSIGNEDTORows()).Select(e => e.PLATFORMUSER_ID).ToList();
            return GetPrimaryContactsOfUsers(e => lMemberIds.Contains(e.ID));
        }

        private static bool IsSameName(string aName, string aOtherName)
        {
            return string.Equals(aName, aOtherName, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
