using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using draretra.data;

using alrorio.data.platform;
using alrorio.data.session;
using alrorio.security;
using alrorio.actions;

using alrorio.application;

using PLATFORMUSERRow = alrorio.data.session.SessionDataset.PLATFORMUSERRow;
using PLATFORMUSERCONTACTRow = alrorio.data.session.SessionDataset.PLATFORMUSERCONTACTRow;
using PERMISSIONRow = alrorio.data.platform.PlatformDataset.PERMISSIONRow;
using APPLICATIONMODULERow = alrorio.data.platform.PlatformDataset.APPLICATIONMODULERow;
using APPLICATIONLANGUAGERow = alrorio.data.platform.PlatformDataset.APPLICATIONLANGUAGERow;

namespace alrorio.session
{
    /// <summary>
    /// L'utilisateur connecté.
    /// </summary>
    [Serializable]
    public class Visitor
    {
        #region Members

        long myId;

        string myCompleteLogin = "";
        string myPassword = "";
        string myTokenValue = "";
        long myDomainId = -1;

        /// <summary>
        /// These fields are not serialized, so after deserialization they are null and must be set
        /// again through the setters or DefineInformation.
        /// </summary>
        [NonSerialized()]
        PLATFORMUSERRow myPlatformUser = null;
        [NonSerialized()]
        SessionManager mySessionManager = null;
        [NonSerialized()]
        VisitorNavigation myNavigation = null;
        [NonSerialized()]
        List<VisitorApplicationModule> myAvailableApplicationModules = new List<VisitorApplicationModule>();
        [NonSerialized()]
        System.Collections.Hashtable myAvailablePlatformServices = new System.Collections.Hashtable();

        VisitorSelection mySelection = null;
        VisitorSettings mySettings = null;

        Hashtable myRules = new System.Collections.Hashtable();

        string myCurrentLoginPageUrl = "";

        UserDomainKind myUserDomainKind = UserDomainKind.None;
        UserKind myUserKind = UserKind.None;

        BasicBusinessEntityId myCurrentBasicInformationKind;

        DateTime myLastDate_News = new DateTime();
        DateTime myLastDate_QuickMessages = new DateTime();
        DateTime myLastDate_Documents = new DateTime();
        DateTime myLastDate_Events = new DateTime();
        DateTime myLastDate_SocialNetwork = new DateTime();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur d'un utilisateur
        /// <param name="aPlatformUser">Utilisateur de la plate-forme</param>
        /// <param name="aPlatformUserPassword">Mot de passe</param>
        /// </summary>
        public Visitor(PLATFORMUSERRow aPlatformUser, string aPlatformUserPassword, string aTokenValue, SessionManager aSessionManager)
        {
            mySessionManager = aSessionManager;

            myPlatformUser = aPlatformUser;
            myPassword = aPlatformUserPassword;

            // The kind must be set before the domain kind, because GetUserDomainKind reads
            // myUserKind to recognise Super users.
            myUserKind = GetUserKind();
            myUserDomainKind = GetUserDomainKind();

            if (aPlatformUser != null)
            {
                myId = aPlatformUser.ID;
                myCompleteLogin = aPlatformUser.LOGIN + "@" + aPlatformUser.PLATFORMDOMAINRow.ALIAS;
                myDomainId = aPlatformUser.PLATFORMDOMAIN_ID;
                myTokenValue = aTokenValue;
            }
            else
            {
                // A visitor with no user takes the impersonation domain and keeps Id 0, an empty
                // login and an empty token.
                myDomainId = mySessionManager.ApplicationManager.ImpersonateDomainId;
            }

            // Settings, selection and navigation receive this instance, so they are built only
            // after the identity fields are set.
            mySettings = new VisitorSettings(this);
            mySelection = new VisitorSelection(this);
            myNavigation = new VisitorNavigation(this);

            // test par défaut
            myLastDate_News = DateTime.Now.AddMinutes(-50);
            myLastDate_QuickMessages = DateTime.Now.AddMinutes(-50);
            myLastDate_Documents = DateTime.Now.AddMinutes(-50);
            myLastDate_SocialNetwork = DateTime.Now.AddMinutes(-50);

        }

        #endregion

        #region Accesseurs

        // Identificant unique de l'utilisateur.
        public long Id
        {
            get { return myId; }
            set { myId = value; }
        }

        // Session à laquelle appartient le visiteur.
        public SessionManager SessionManager
        {
            get { return mySessionManager; }
            set { mySessionManager = value; }
        }

        // Login complet pour la connexion à la plate-forme.
        public string CompleteLogin
        {
            set { myCompleteLogin = value; }
            get { return myCompleteLogin; }
        }

        // Mot de passe de l'utilisateur.
        public string Password
        {
            get { return myPassword; }
            set { myPassword = value; }
        }

        // Jeton de l'utilisateur.
        public string TokenValue
        {
            get { return myTokenValue; }
            set { myTokenValue = value; }
        }

        // Domaine auquel appartient l'utilisateur.
        public long DomainId
        {
            set { myDomainId = value; }
            get { return myDomainId; }
        }

        /// <summary>
        /// Aspect de l'utilisateur.
        /// </summary>
        public UserDomainKind UserDomainKind
        {
            get { return myUserDomainKind; }
            set
            {
                myUserDomainKind = value;
            }
        }
        /// <summary>
        /// Statut de l'utilisateur.
        /// </summary>
        public UserKind UserKind
        {
            get { return myUserKind; }
            set { myUserKind = value; }
        }

        /// <summary>
        /// Url de la page de connexion.
        /// </summary>
        public string CurrentLoginPageUrl
        {
            get { return myCurrentLoginPageUrl; }
            set { myCurrentLoginPageUrl = value; }
        }

        /// <summary>
        /// Utilisateur de la plate-forme.
        /// </summary>
        public PLATFORMUSERRow PlatformUser
        {
            get { return myPlatformUser; }
            set { myPlatformUser = value; }
        }

        // Session de navigation de l'utilisateur.
        public VisitorNavigation Navigation
        {
            set { myNavigation = value; }
            get { return myNavigation; }
        }

        // Selection de l'utilisateur.
        public VisitorSelection Selection
        {
            set { mySelection = value; }
            get { return mySelection; }
        }

        // Paramètres de l'utilisateur.
        public VisitorSettings Settings
        {
            set { mySettings = value; }
            get { return mySettings; }
        }

        /// <summary>
        /// Liste des modules de l'application.
        /// </summary>
        public List<VisitorApplicationModule> AvailableApplicationModules
        {
            get { return myAvailableApplicationModules; }
        }

        /// <summary>
        /// Liste des services disponibles.
        /// </summary>
        public System.Collections.Hashtable AvailablePlatformServices
        {
            get { return myAvailablePlatformServices; }
        }

        public BasicBusinessEntityId CurrentBasicInformationKind
        {
            get { return myCurrentBasicInformationKind; }
            set { myCurrentBasicInformationKind = value; }
        }

        public DateTime LastDate_News
        {
            get { return myLastDate_News; }
            set { myLastDate_News = value; }
        }
        public DateTime LastDate_QuickMessages
        {
            get { return myLastDate_QuickMessages; }
            set { myLastDate_QuickMessages = value; }
        }
        public DateTime LastDate_Documents
        {
            get { return myLastDate_Documents; }
            set { myLastDate_Documents = value; }
        }
        public DateTime LastDate_Events
        {
            get { return myLastDate_Events; }
            set { myLastDate_Events = value; }
        }
        public DateTime LastDate_SocialLinks
        {
            get { return myLastDate_SocialNetwork; }
            set { myLastDate_SocialNetwork = value; }
        }

        /// <summary>
        /// Détermine l'aspect de l'utilisateur.
        /// </summary>
        /// <returns></returns>
        private UserDomainKind GetUserDomainKind()
        {
            if (myPlatformUser == null)
                return UserDomainKind.None;

            // A Super user is treated as both internal and customer; other users are internal when
            // their domain has no CLIENT_ID.
            if (myUserKind == UserKind.Super)
                return UserDomainKind.Both;

            if (myPlatformUser.PLATFORMDOMAINRow.IsCLIENT_IDNull()) return UserDomainKind.Internal;

            return UserDomainKind.Customer;
        }
        /// <summary>
        /// Détermine le statut de l'utilisateur.
        /// </summary>
        /// <returns></returns>
        private UserKind GetUserKind()
        {
            if (myPlatformUser != null)
            {
                // KIND is matched case-insensitively; any other value gives None.
                switch (myPlatformUser.KIND.ToUpper())
                {
                    case "GHOST": return UserKind.Ghost;
                    case "STANDARD": return UserKind.Standard;
                    case "SUPER": return UserKind.Super;
                }
            }
            return UserKind.None;
        }

        /// <summary>
        /// Retour la 1ère information contact principal de l'utilisateur demandé.
        /// </summary>
        /// <returns></returns>
        public PLATFORMUSERCONTACTRow GetPrimaryUserContact()
        {
            if (myPlatformUser == null) { return null; }

            PLATFORMUSERCONTACTRow[] myUserContacts = myPlatformUser.GetPLATFORMUSERCONTACTRows();
            PLATFORMUSERCONTACTRow myPrimaryContact = null;

            // on boucle sur l'ensemble des contacts de l'utilisateur demandé
            foreach (PLATFORMUSERCONTACTRow myUserContactInformation in myUserContacts)
            {
                // si important, on garde les infos demandé pour output
                if (myUserContactInformation.ISPRIMARY)
                {
                    // Only the first primary contact is kept; null when there is none.
                    myPrimaryContact = myUserContactInformation; break;
                }
            }

            // si on trouve quelque chose on return des informations
            return myPrimaryContact;
        }


        /// <summary>
        /// retour les infos contact certaine : demande le nom par exemple le add3
        /// </summary>
        /// <param name="aName">nom du contact dans la table PLATFORMUSERCONTACT</param>
        /// <returns>String information</returns>
        public string GetInformationContact(string aName)
        {
            string myReturnValue = "";

            // récupérer les informations contact principale
            PLATFORMUSERCONTACTRow myPrimaryUserContact = GetPrimaryUserContact();

            // si on trouve quelque chose on return des informations
            if (myPrimaryUserContact != null && myPrimaryUserContact.Table.Columns.Contains(aName.ToUpper()))
                myReturnValue = myPrimaryUserContact[aName.ToUpper()].ToString();

            return myReturnValue;
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Définit l'ensemble des informations.
        /// </summary>
        public void DefineInformation()
        {
            // Order matters: modules are filtered through the rules, and services are built from
            // the modules, so each step needs the one before.
            DefineRules();

            DefineApplicationModules();
            DefineServices();
        }
        /// <summary>
        /// Définit les autorisations de l'utilisateur.
        /// </summary>
        public void DefineRules()
        {
            // Rules are rebuilt from scratch, so values set earlier through SetRuleValue are lost
            // on each call.
            myRules = new Hashtable();

            // When neither platform loading mode is on there is no permission data, so only the
            // standalone module gets a View right and every other lookup falls back to the root
            // and is denied.
            if (!mySessionManager.ApplicationManager.LoadingModes.Contains(ApplicationManager.ApplicationLoadingMode.LoadPlatformInfo_Central) & !mySessionManager.ApplicationManager.LoadingModes.Contains(ApplicationManager.ApplicationLoadingMode.LoadPlatformInfo_Local))
            {
                EntityRule myLoginApplicationRight = new EntityRule(ObjectEntityKind.Section, mySessionManager.ApplicationManager.StandaloneApplicationModuleName);
                myLoginApplicationRight.AddRule("View", true);
                SetRule("LoginApplicationModule_Application", mySessionManager.ApplicationManager.StandaloneApplicationModuleName, myLoginApplicationRight);

                return;
            }

            // One EntityRule per PERMISSION row, evaluated for all nine action kinds against this
            // user with the session's script interpreter; a later row with the same kind and name
            // replaces the earlier one through SetRule.
            foreach (PERMISSIONRow myPermission in mySessionManager.ApplicationManager.PlatformDataset.PERMISSION)
            {
                EntityRule myRight = new EntityRule(myPermission.ENTITYKIND, myPermission.ENTITYNAME);

                myRight.AddRule(myPermission, myPlatformUser, ActionKind.Create.ToString(), mySessionManager.ScriptInterpreter);
                myRight.AddRule(myPermission, myPlatformUser, ActionKind.Delete.ToString(), mySessionManager.ScriptInterpreter);
                myRight.AddRule(myPermission, myPlatformUser, ActionKind.Duplicate.ToString(), mySessionManager.ScriptInterpreter);
                myRight.AddRule(myPermission, myPlatformUser, ActionKind.Edit.ToString(), mySessionManager.ScriptInterpreter);
                myRight.AddRule(myPermission, myPlatformUser, ActionKind.Export.ToString(), mySessionManager.ScriptInterpreter);
                myRight.AddRule(myPermission, myPlatformUser, ActionKind.FullEdit.ToString(), mySessionManager.ScriptInterpreter);
                myRight.AddRule(myPermission, myPlatformUser, ActionKind.Import.ToString(), mySessionManager.ScriptInterpreter);
                myRight.AddRule(myPermission, myPlatformUser, ActionKind.Search.ToString(), mySessionManager.ScriptInterpreter);
                myRight.AddRule(myPermission, myPlatformUser, ActionKind.View.ToString(), mySessionManager.ScriptInterpreter);

                SetRule(myPermission.ENTITYKIND, myPermission.ENTITYNAME, myRight);
            }
        }

        /// <summary>
        /// Enregistre l'accès à une entité du système.
        /// </summary>
        /// <param name="aEntityKind"></param>
        /// <param name="aEntityName"></param>
        /// <param name="aEntityRule"></param>
        public void SetRule(string aEntityKind, string aEntityName, EntityRule aEntityRule)
        {
            // Replaces any existing rule under the same key instead of merging, because
            // Hashtable.Add throws on a duplicate key.
            string myRuleKey = (aEntityKind + "|" + aEntityName).ToUpper().Trim();
            if (myRules.Contains(myRuleKey))
            {
                myRules.Remove(myRuleKey);
            }

            myRules.Add(myRuleKey, aEntityRule);
        }
        /// <summary>
        /// Enregistre l'accès à une entité du système.
        /// </summary>
        /// <param name="aEntityKind"></param>
        /// <param name="aEntityName"></param>
        /// <param name="aActionKind"></param>
        /// <param name="aValue"></param>
        public void SetRuleValue(string aEntityKind, string aEntityName, string aActionKind, bool aValue)
        {
            string myRuleKey = (aEntityKind + "|" + aEntityName).ToUpper().Trim();
            // Does nothing when no rule exists for the exact key; it does not create one and does
            // not touch parent sections.
            if (!myRules.Contains(myRuleKey))
            {
                return;
            }

            ((EntityRule)myRules[myRuleKey]).AddRule(aActionKind, aValue);
        }
        /// <summary>
        /// Retourne les autorisations de l'utilisateur courant.
        /// </summary>
        /// <returns></returns>
        public Hashtable GetRules()
        {
            return myRules;
        }
        /// <summary>
        /// Retourne l'autorisation d'accès à une entité.
        /// </summary>
        /// <param name="aEntityKind"></param>
        /// <param name="aEntityName"></param>
        /// <returns></returns>
        public EntityRule GetRule(string aEntityKind, string aEntityName)
        {
            string myRuleKey = (aEntityKind + "|" + aEntityName).ToUpper().Trim();

            if (myRules.Contains(myRuleKey))
            {
                return (EntityRule)myRules[myRuleKey];
            }

            return null;
        }

        /// <summary>
        /// Retourne l'autorisation de l'utilisateur selon l'entité courante.
        /// </summary>
        /// <param name="aEntityKind"></param>
        /// <param name="aEntityName"></param>
        /// <param name="aActionKind"></param>
        /// <returns></returns>
        public bool GetRuleValue(string aEntityKind, string aEntityName, string aActionKind)
        {
            // A blank or "$" name is mapped to "." as the root key, so "$" and "" both resolve to
            // the rule stored under KIND|. and the recursion has a fixed end point.
            bool myIsEntityNameEmpty = (aEntityName == "" | aEntityName == "$");

            if (myIsEntityNameEmpty)
                aEntityName = ".";

            // Keys are upper-cased and trimmed here and in SetRule, GetRule and SetRuleValue; all
            // four must build the key the same way or lookups miss and fall back to the parent.
            string myRuleKey = (aEntityKind + "|" + aEntityName).ToUpper().Trim();
            if (myRules.Contains(myRuleKey))
            {
                return ((EntityRule)myRules[myRuleKey]).GetValue(aActionKind);
            }

            // The root key "." is the last step of the fallback chain; when it has no rule the
            // answer is false, so an entity with no rule anywhere up its chain is denied.
            if (aEntityName == ".")
                return false;

            // Falls back to the parent section by dropping the last "$" segment, e.g.
            // "CRM$CLIENTS$LIST" is tried, then "CRM$CLIENTS", then "CRM", then ".". Each step
            // shortens the name, so the recursion always ends.
            if (aEntityName.Contains("$"))
                aEntityName = aEntityName.Substring(0, aEntityName.LastIndexOf("$"));
            else
                aEntityName = ".";

            return GetRuleValue(aEntityKind, aEntityName, aActionKind);
        }
        /// <summary>
        /// Retourne l'autorisation de l'utilisateur selon un nom complet.
        /// </summary>
        /// <param name="aCompleteRightName"></param>
        /// <returns></returns>
        public bool GetRuleValue(string aCompleteRightName)
        {
            string myEntityKind = "";
            string myEntityName = "";
            string myActionKind = "";

            // Expects "KIND|NAME$ACTION". Without "|" the index is -1 and Substring(0) keeps the
            // whole string, so the kind is empty and the name and action are parsed from the full
            // text.
            int myIndexOf = aCompleteRightName.IndexOf("|");
            if (myIndexOf > -1)
            {
                myEntityKind = aCompleteRightName.Substring(0, myIndexOf);
            }
            else
            {
                myEntityKind = "";
            }

            aCompleteRightName = aCompleteRightName.Substring(myIndexOf + 1);

            // The last "$" splits name from action, so a nested name such as "CRM$CLIENTS$View"
            // gives the name "CRM$CLIENTS" and the action "View". Without "$" the name is empty,
            // which maps to the root ".", and the whole rest is the action.
            myIndexOf = aCompleteRightName.LastIndexOf("$");
            if (myIndexOf > -1)
            {
                myEntityName = aCompleteRightName.Substring(0, myIndexOf);
            }
            else
            {
                myEntityName = "";
            }

            aCompleteRightName = aCompleteRightName.Substring(myIndexOf + 1);

            myActionKind = aCompleteRightName;

            return GetRuleValue(myEntityKind, myEntityName, myActionKind);
        }

        /// <summary>
        /// Définit la liste des modules.
        /// </summary>
        private void DefineApplicationModules()
        {
            // Without platform loading modes, the first APPLICATIONMODULE row is taken as the only
            // module; this throws if the table is empty.
            if (!mySessionManager.ApplicationManager.LoadingModes.Contains(ApplicationManager.ApplicationLoadingMode.LoadPlatformInfo_Central) & !mySessionManager.ApplicationManager.LoadingModes.Contains(ApplicationManager.ApplicationLoadingMode.LoadPlatformInfo_Local))
            {
                APPLICATIONMODULERow myApplicationModule = mySessionManager.ApplicationManager.PlatformDataset.APPLICATIONMODULE[0];
                VisitorApplicationModule myVisitorApplicationModule = new VisitorApplicationModule(null, myApplicationModule, this, true, mySessionManager.ApplicationManager.ApplicationInstanceName);

                myAvailableApplicationModules = new List<VisitorApplicationModule>();
                AvailableApplicationModules.Add(myVisitorApplicationModule);

                return;
            }

            // A new list is created rather than cleared, so any reference taken earlier from
            // AvailableApplicationModules keeps the old content.
            myAvailableApplicationModules = new List<VisitorApplicationModule>();

            // "$" resolves to the root rule ".", so without a root View right the user gets no
            // modules at all and, later, no services.
            bool myApplicationAccessEnabled = GetRuleValue(ObjectEntityKind.Section.ToString(), "$", "View");
            if (!myApplicationAccessEnabled) return;

            foreach (APPLICATIONMODULERow myApplicationModule in mySessionManager.ApplicationManager.PlatformDataset.APPLICATIONMODULE)
            {
                // Only top-level modules are added here; child modules are reached through each
                // VisitorApplicationModule's SubModules and Universes.
                if (myApplicationModule.IsPARENT_IDNull())
                {
                    bool myApplicationModuleAccessEnabled = false;
                    // A HIDDEN module is excluded whatever the user's rights are.
                    if (myApplicationModule.VISIBILITY.ToUpper() == "HIDDEN")
                    {
                        myApplicationModuleAccessEnabled = false;
                    }
                    else
                    {
                        myApplicationModuleAccessEnabled = GetRuleValue(ObjectEntityKind.Section.ToString(), myApplicationModule.NAME, "View");
                    }

                    if (myApplicationModuleAccessEnabled)
                    {
                        VisitorApplicationModule myVisitorApplicationModule = new VisitorApplicationModule(null, myApplicationModule, this, true, mySessionManager.ApplicationManager.ApplicationInstanceName);
                        AvailableApplicationModules.Add(myVisitorApplicationModule);
                    }
                }
            }
        }

        /// <summary>
        /// Définit la liste des services disponibles.
        /// </summary>
        private void DefineServices()
        {
            myAvailablePlatformServices = new Hashtable();

            foreach (VisitorApplicationModule myApplicationModule in myAvailableApplicationModules)
            {
                // The operands are non-short-circuit; since & binds tighter than |, each
                // visibility is tested with its own condition. The domain checks read this
                // visitor's own domain kind.
                bool myServiceAccessEnabled = myApplicationModule.Visibility == VisitorApplicationModule.VisitorApplicationModuleVisibility.Public |
                        myApplicationModule.Visibility == VisitorApplicationModule.VisitorApplicationModuleVisibility.Private & mySessionManager.IsLogged |
                        myApplicationModule.Visibility == VisitorApplicationModule.VisitorApplicationModuleVisibility.Customer & (myUserDomainKind == UserDomainKind.Customer | myUserDomainKind == UserDomainKind.Both) |
                        myApplicationModule.Visibility == VisitorApplicationModule.VisitorApplicationModuleVisibility.Internal & (myUserDomainKind == UserDomainKind.Internal | myUserDomainKind == UserDomainKind.Both);

                if (!myServiceAccessEnabled) continue;

                VisitorPlatformService myService = new VisitorPlatformService(this, myApplicationModule);
                // Only services with indexation enabled are kept; Hashtable.Add throws if two
                // modules give a service the same name.
                if (myService.Indexation == VisitorPlatformService.VisitorPlatformServiceIndexation.Enabled)
                    myAvailablePlatformServices.Add(myService.Name, myService);
            }
        }

        /// <summary>
        /// Retourne le module de l'application dont l'url est en référence.
        /// <param name="aUrl">Url de référence</param>
        /// <returns>Module associé à l'url</returns>
        /// </summary>
        public VisitorApplicationModule GetApplicationModuleOfUrl(string aUrl)
        {
            if (aUrl != "")
            {
                foreach (VisitorApplicationModule myModuleItem in AvailableApplicationModules)
                {
                    // A leaf module is matched on its own path only when it has no children; a
                    // module with children is matched only through its universes, then its
                    // submodules, all as case-insensitive substrings of the URL.
                    if (myModuleItem.SubModules.Count == 0 & myModuleItem.Universes.Count == 0)
                    {
                        APPLICATIONMODULERow myModuleRow = myModuleItem.ApplicationModuleRow;
                        if (aUrl.ToUpper().Contains(myModuleRow.EXECUTIONPATH.ToUpper()))
                        {
                            return myModuleItem;
                        }
                    }

                    foreach (VisitorApplicationModule myUniverseModuleItem in myModuleItem.Universes)
                    {
                        APPLICATIONMODULERow myModuleRow = myUniverseModuleItem.ApplicationModuleRow;
                        if (aUrl.ToUpper().Contains(myModuleRow.EXECUTIONPATH.ToUpper()))
                        {
                            return myUniverseModuleItem;
                        }
                    }

                    foreach (VisitorApplicationModule mySubModuleItem in myModuleItem.SubModules)
                    {
                        APPLICATIONMODULERow myModuleRow = mySubModuleItem.ApplicationModuleRow;
                        if (aUrl.ToUpper().Contains(myModuleRow.EXECUTIONPATH.ToUpper()))
                        {
                            return mySubModuleItem;
                        }
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Retourne le module de l'application dont le nom est en référence.
        /// <param name="aName">Nom de référence</param>
        /// <returns>Module associé au nom</returns>
        /// </summary>
        public VisitorApplicationModule GetApplicationModuleWithName(string aName)
        {
            if (aName == null) return null;

            foreach (VisitorApplicationModule myApplicationModule in AvailableApplicationModules)
            {
                if (myApplicationModule.Name.ToUpper() == aName.ToUpper())
                {
                    return myApplicationModule;
                }

                foreach (VisitorApplicationModule mySubModuleItem in myApplicationModule.Universes)
                {
                    if (mySubModuleItem.Name.ToUpper() == aName.ToUpper())
                    {
                        return mySubModuleItem;
                    }
                }

                foreach (VisitorApplicationModule mySubModuleItem in myApplicationModule.SubModules)
                {
                    if (mySubModuleItem.Name.ToUpper() == aName.ToUpper())
                    {
                        return mySubModuleItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Retourne le nom complet des niveaux renseignsé.
        /// <param name="aApplicationModuleName">Nom du module</param>
        /// <param name="aLevel1Name">Nom du niveau 1</param>
        /// <param name="aLevel2Name">Nom du niveau 2</param>
        /// <param name="aLevel3Name">Nom du niveau 3</param>
        /// <param name="aLevel4Name">Nom du niveau 4</param>
        /// <returns>Nom complet</returns>
        /// </summary>
        public string GetCompleteSectionPageName(string aApplicationModuleName, string aLevel1Name, string aLevel2Name, string aLevel3Name, string aLevel4Name)
        {
            string myCompletePageName = "";

            myCompletePageName = aApplicationModuleName;

            // A level is written even when empty if a deeper level is set, so the depth stays the
            // same, e.g. ("crm","","list","","") gives "CRM$$LIST".
            if (aLevel1Name != "" | aLevel2Name != "" | aLevel3Name != "" | aLevel4Name != "")
            {
                myCompletePageName = myCompletePageName + "$" + aLevel1Name;

                if (aLevel2Name != "" | aLevel3Name != "" | aLevel4Name != "")
                {
                    myCompletePageName = myCompletePageName + "$" + aLevel2Name;

                    if (aLevel3Name != "" | aLevel4Name != "")
                    {
                        myCompletePageName = myCompletePageName + "$" + aLevel3Name;

                        if (aLevel4Name != "")
                        {
                            myCompletePageName = myCompletePageName + "$" + aLevel4Name;
                        }
                    }
                }
            }

            myCompletePageName = myCompletePageName.ToUpper();

            return myCompletePageName;
        }
        /// <summary>
        /// Retourne le niveau d'un nom complet.
        /// <param name="aCompleteSectionName">Nom complet</param>
        /// <returns>Niveau</returns>
        /// </summary>
        public int GetPageLevelFromCompleteSectionName(string aCompleteSectionName)
        {
            // Counts the module too, so "CRM" is 1 and "CRM$CLIENTS" is 2.
            return aCompleteSectionName.Split('$').Length;
        }

        /// <summary>
        /// Retourne le nom complet d'un reférentiel à partir d'une url.
        /// <param name="aUrl">Url</param>
        /// <returns>Nom complet</returns>
        /// </summary>
        public string GetCompleteSectionNameOfUrl(string aUrl)
        {
            aUrl = aUrl.ToUpper();

            string myApplicationModuleName = "";
            string myLevel1Name = "";
            string myLevel2Name = "";
            string myLevel3Name = "";
            string myLevel4Name = "";

            foreach (APPLICATIONMODULERow myApplicationModule in mySessionManager.ApplicationManager.PlatformDataset.APPLICATIONMODULE)
            {
                string myApplicationModuleUrlAlt = "";
                myApplicationModuleUrlAlt = myApplicationModule.EXECUTIONPATH.ToUpper();

                // The first module whose path appears in the URL wins, so the row order decides
                // between overlapping paths. An empty path is skipped because it would match any
                // URL.
                if (myApplicationModuleUrlAlt != "" & aUrl.Contains(myApplicationModuleUrlAlt))
                {
                    myApplicationModuleName = myApplicationModule.NAME;

                    // The part after the last match of the path is split on "/"; a segment holding
                    // "." is taken as a file name and becomes an empty level. With no match, every
                    // part is empty and the result is "".
                    int myStartIndex = aUrl.LastIndexOf(myApplicationModuleUrlAlt) + myApplicationModuleUrlAlt.Length;
                    string myRestOfUrl = aUrl.Substring(myStartIndex, aUrl.Length - myStartIndex).Replace("\\", "/");

                    string[] myFileUrlSplit = myRestOfUrl.Split('/');
                    if (myFileUrlSplit.Length > 0) { myLevel1Name = myFileUrlSplit[0].Contains(".") ? "" : myFileUrlSplit[0]; }
                    if (myFileUrlSplit.Length > 1) { myLevel2Name = myFileUrlSplit[1].Contains(".") ? "" : myFileUrlSplit[1]; }
                    if (myFileUrlSplit.Length > 2) { myLevel3Name = myFileUrlSplit[2].Contains(".") ? "" : myFileUrlSplit[2]; }
                    if (myFileUrlSplit.Length > 3) { myLevel4Name = myFileUrlSplit[3].Contains(".") ? "" : myFileUrlSplit[3]; }

                    break;
                }
            }

            return GetCompleteSectionPageName(myApplicationModuleName, myLevel1Name, myLevel2Name, myLevel3Name, myLevel4Name);
        }
        /// <summary>
        /// Retourne le nom complet d'un reférentiel limité au niveau demandé.
        /// <param name="aCompleteSectionName">Nom complet</param>
        /// <param name="aLevel">Niveau</param>
        /// <returns>Nom complet</returns>
        /// </summary>
        public string GetCompleteSectionNameOfLevel(string aCompleteSectionName, int aLevel)
        {
            string myCompleteSectionNameOfLevel = "";

            string[] myPageSplit = aCompleteSectionName.Split('$');

            string myApplicationModuleName = myPageSplit[0];
            myCompleteSectionNameOfLevel = myApplicationModuleName;

            // aLevel 0 keeps only the module, and each higher level adds one segment, up to four.
            if (myPageSplit.Length > 1 & aLevel > 0) { myCompleteSectionNameOfLevel = myCompleteSectionNameOfLevel + "$" + myPageSplit[1]; }
            if (myPageSplit.Length > 2 & aLevel > 1) { myCompleteSectionNameOfLevel = myCompleteSectionNameOfLevel + "$" + myPageSplit[2]; }
            if (myPageSplit.Length > 3 & aLevel > 2) { myCompleteSectionNameOfLevel = myCompleteSectionNameOfLevel + "$" + myPageSplit[3]; }
            if (myPageSplit.Length > 4 & aLevel > 3) { myCompleteSectionNameOfLevel = myCompleteSectionNameOfLevel + "$" + myPageSplit[4]; }

            return myCompleteSectionNameOfLevel;
        }
        /// <summary>
        /// Retourne le nom complet du niveau supérieur
        /// <param name="aCompleteSectionName"></param>
        /// <returns></returns>
        /// </summary>
        public string GetCompleteSectionNameOfUpSection(string aCompleteSectionName)
        {
            if (!aCompleteSectionName.Contains("$")) return aCompleteSectionName;

            return aCompleteSectionName.Substring(0, aCompleteSectionName.LastIndexOf("$"));
        }
        /// <summary>
        /// Retourne le nom du module à partir du nom complet.
        /// <param name="aCompleteSectionName">Nom complet</param>
        /// <returns>Nom du module</returns>
        /// </summary>
        public string GetSectionNameOfCompleteSectionName(string aCompleteSectionName)
        {
            // A name without "$" is a module name alone and is given back as it is.
            if (!aCompleteSectionName.Contains("$"))
                return aCompleteSectionName;

            return aCompleteSectionName.Substring(0, aCompleteSectionName.IndexOf("$"));
        }
        /// <summary>
        /// Retourne le préfixe d'une url.
        /// <param name="aUrl">Url</param>
        /// <returns>Préfixe</returns>
        /// </summary>
        public string GetPreffixUrlOf(string aUrl)
        {
            if (aUrl != null)
            {
                int mySlashIndex = aUrl.IndexOf("/");
                int myInitialIndex = -1;

                // At most one pass runs: every branch returns. A URL with no "/" (index -1) skips
                // the loop and gives "".
                while (mySlashIndex > myInitialIndex)
                {
                    // The last segment holding "." is taken as a file name and cut off; otherwise
                    // a trailing "/" is made sure. An empty string would throw in the Substring
                    // below, but it never gets there because IndexOf gives -1.
                    if (Path.GetFileName(aUrl).Contains("."))
                    {
                        return aUrl.Substring(0, aUrl.LastIndexOf("/")) + "/";
                    }
                    else
                    {
                        if (aUrl.Substring(aUrl.Length - 1, 1) == "/")
                        {
                            return aUrl;
                        }
                        else
                        {
                            return aUrl + "/";
                        }
                    }
                }
            }

            return "";
        }
        /// <summary>
        /// Retourne l'url associée au du nom complet d'un référentiel.
        /// <param name="aCompleteSectionName">Nom complet</param>
        /// <returns>Url</returns>
        /// </summary>
        public string GetUrlOfCompleteSectionName(string aCompleteSectionName)
        {
            if (aCompleteSectionName == null)
                return "";

            string myUrl = "";

            // The "Universe>" marker is case-sensitive; everything after it is returned as the URL
            // itself.
            bool myHasUniverse = aCompleteSectionName.Contains("Universe>");
            if (myHasUniverse)
            {
                return aCompleteSectionName.Substring(aCompleteSectionName.IndexOf("Universe>") + "Universe>".Length);
            }
            else
            {
                string myCompleteSectionName = aCompleteSectionName.Contains("$") ? aCompleteSectionName.Substring(0, aCompleteSectionName.IndexOf("$")) : aCompleteSectionName;
                VisitorApplicationModule myVisitorApplicationModule = GetApplicationModuleWithName(myCompleteSectionName);

                if (myVisitorApplicationModule != null)
                    myUrl += myVisitorApplicationModule.Url;
                else
                    myUrl += "Universe_";
            }

            if (aCompleteSectionName.Contains("$"))
            {
                // Levels are lowered and joined by "/", with a trailing "/", e.g.
                // "CRM$CLIENTS$LIST" gives the module URL + "clients/list/".
                myUrl = myUrl + aCompleteSectionName.Substring(aCompleteSectionName.IndexOf("$") + 1, aCompleteSectionName.Length - aCompleteSectionName.IndexOf("$") - 1).ToLower().Replace("$", "/") + "/";
            }

            return myUrl;
        }
        /// <summary>
        /// Retourne l'url de la page du type demandé.
        /// <param name="aPageKind">Type de page</param>
        /// <param name="aReferenceUrl">Url de référence</param>
        /// <returns>Url</returns>
        /// </summary>
        public string GetUrlOfPageWithKind(PageKind aPageKind, string aReferenceUrl)
        {
            switch (aPageKind)
            {
                case PageKind.Default:

                    return GetPreffixUrlOf(aReferenceUrl) + mySessionManager.ApplicationManager.ApplicationInformation.ApplicationConnectionPage;

                case PageKind.Login:

                    VisitorApplicationModule myCurrentApplicationModuleLogin = GetApplicationModuleOfUrl(aReferenceUrl);
                    return (myCurrentApplicationModuleLogin != null ? myCurrentApplicationModuleLogin.Url : "") + mySessionManager.ApplicationManager.ApplicationInformation.ApplicationLoginPage;

                case PageKind.Main:

                    return GetPreffixUrlOf(aReferenceUrl) + mySessionManager.ApplicationManager.ApplicationInformation.ApplicationMainPage;

                case PageKind.Home:

                    VisitorApplicationModule myCurrentApplicationModule = GetApplicationModuleOfUrl(aReferenceUrl);
                    string myUrl = myCurrentApplicationModule == null ? "" : myCurrentApplicationModule.Url;

                    return myUrl + mySessionManager.ApplicationManager.ApplicationInformation.ApplicationMainPage;
                default:

                    return aReferenceUrl;
            }
        }
        /// <summary>
        /// Retourne le type de la page en fonction de l'url de référence.
        /// <param name="aUrl">Url</param>
        /// <returns>Type de page</returns>
        /// </summary>
        public PageKind GetPageKindOfUrl(string aUrl)
        {
            aUrl = aUrl.ToUpper();

            // Checked in this order, so a URL holding both the connection page and main page names
            // is treated as Default.
            if (aUrl.Contains(mySessionManager.ApplicationManager.ApplicationInformation.ApplicationConnectionPage.ToUpper()))
            {
                return PageKind.Default;
            }
            else if (aUrl.Contains(mySessionManager.ApplicationManager.ApplicationInformation.ApplicationMainPage.ToUpper()))
            {
                return PageKind.Main;
            }
            else if (aUrl.Contains(mySessionManager.ApplicationManager.ApplicationInformation.ApplicationLoginPage.ToUpper()))
            {
                return PageKind.Login;
            }

            return PageKind.Standard;
        }

        /// <summary>
        /// Ajoute une sélection.
        /// </summary>
        /// <param name="aObjectName">Nom de la sélection à ajouter</param>
        /// <returns></returns>
        public VisitorSelectionObject AddSelectionObject(string aObjectName)
        {
            return mySelection.AddSelectionObject(Navigation.GetCurrentBaseApplicationModuleName(), aObjectName);
        }
        /// <summary>
        /// Ajoute une sélection.
        /// </summary>
        /// <param name="aObjectName">Nom de la sélection à ajouter</param>
        /// <param name="aStringTable">Table de valeur de la sélection</param>
        /// <returns></returns>
        public VisitorSelectionObject AddSelectionObject(string aObjectName, string[][] aStringTable)
        {
            return mySelection.AddSelectionObject(Navigation.GetCurrentBaseApplicationModuleName(), aObjectName, aStringTable);
        }

        /// <summary>
        /// Ajoute une sélection.
        /// </summary>
        /// <param name="aObjectName">Nom du paramètre à ajouter</param>
        /// <param name="aSelectionDate">Date de mise à jour du paramètre</param>
        /// <param name="aStringTable">Table de valeur du paramètre</param>
        /// <returns></returns>

        public VisitorSelectionObject AddSelectionObject(string aObjectName, string aSelectionDate, string[][] aStringTable)
        {
            return mySelection.AddSelectionObject(Navigation.GetCurrentBaseApplicationModuleName(), aObjectName, aSelectionDate, aStringTable);
        }
        /// <summary>
        /// Supprime une sélection.
        /// <param name="aObjectName">Nom de la sélection à supprimer</param>
        /// <returns></returns>
        /// </summary>
        public bool RemoveSelectionObject(string aObjectName)
        {
            return mySelection.RemoveSelectionObject(Navigation.GetCurrentBaseApplicationModuleName(), aObjectName);
        }
        /// <summary>
        /// Retourne l'objet sélection
        /// <param name="aObjectName">Nom de la sélection à retourner</param>
        /// <returns></returns>
        /// </summary>
        public VisitorSelectionObject GetSelectionObject(string aObjectName)
        {
            return mySelection.GetSelectionObject(Navigation.GetCurrentBaseApplicationModuleName(), aObjectName);
        }
        /// <summary>
        /// Retourne la valeur d'un l'identificant de sélection
        /// <param name="aObjectName">Nom de la sélection</param>
        /// <param name="aIdName">Nom de l'identificant</param>
        /// <returns></returns>
        /// </summary>
        public string GetSelectionObjectIdValue(string aObjectName, string aIdName)
        {
            VisitorSelectionObject mySelectionObject = GetSelectionObject(aObjectName);
            return mySelectionObject != null ? mySelectionObject.GetIdValue(aIdName) : "";
        }

        /// <summary>
        /// Retourne true si la sélection exists.
        /// <param name="aObjectName">Nom de la sélection à vérifier</param>
        /// <returns></returns>
        /// </summary>
        public bool IsSelectionObjectExists(string aObjectName)
        {
            return mySelection.IsSelectionObjectExists(Navigation.GetCurrentBaseApplicationModuleName(), aObjectName);
        }

        /// <summary>
        /// Ajoute un paramètre.
        /// </summary>
        /// <param name="aObjectName">Nom du paramètre à ajouter</param>
        /// <param name="aObjectValue">Valeur du paramètre</param>
        /// <returns></returns>
        public VisitorSettingsObject AddSettingsObject(string aObjectName, string aObjectValue)
        {
            return mySettings.AddSettingsObject(Navigation.GetCurrentBaseApplicationModuleName(), aObjectName, aObjectValue);
        }
        /// <summary>
        /// Supprime un paramètre.
        /// <param name="aObjectName">Nom du paramètre à supprimer</param>
        /// <returns></returns>
        /// </summary>
        public bool RemoveSettingsObject(string aObjectName)
        {
            return mySettings.RemoveSettingsObject(Navigation.GetCurrentBaseApplicationModuleName(), aObjectName);
        }
        /// <summary>
        /// Retourne l'objet paramètre
        /// <param name="aObjectName">Nom du paramètre à retourner</param>
        /// <returns></returns>
        /// </summary>
        public VisitorSettingsObject GetSettingsObject(string aObjectName)
        {
            return mySettings.GetSettingsObject(Navigation.GetCurrentBaseApplicationModuleName(), aObjectName);
        }
        /// <summary>
        /// Retourne la valeur d'un paramètre.
        /// <param name="aObjectName">Nom du paramètre</param>
        /// <returns></returns>
        /// </summary>
        public string GetSettingsObjectValue(string aObjectName)
        {
            VisitorSettingsObject mySettingsObject = GetSettingsObject(aObjectName);
            return mySettingsObject != null ? mySettingsObject.Value : "";
        }
        /// <summary>
        /// Retourne true si le paramètre exists.
        /// <param name="aApplicationModuleName">Nom du module</param>
        /// <param name="aObjectName">Nom du paramètre à vérifier</param>
        /// <returns></returns>
        /// </summary>
        public bool IsSettingsObjectExists(string aApplicationModuleName, string aObjectName)
        {
            return mySettings.IsSettingsObjectExists(aApplicationModuleName, aObjectName);
        }

        /// <summary>
        /// Définit la culture de l'interface de l'utilisateur courant.
        /// </summary>
        /// <param name="aCurrentVisitorApplicationModule"></param>
        public void DefineUICulture(VisitorApplicationModule aCurrentVisitorApplicationModule)
        {
            string myUICulture = "";

            // Precedence: module setting, global "$" setting, user default, session default,
            // module default, then "FR-FR".
            if (aCurrentVisitorApplicationModule != null && mySettings.IsSettingsObjectExists(aCurrentVisitorApplicationModule.Name, "UICulture"))
            {
                myUICulture = mySettings.GetSettingsObject(aCurrentVisitorApplicationModule.Name, "UICulture").Value;
            }
            else if (mySettings.IsSettingsObjectExists("$", "UICulture"))
            {
                myUICulture = mySettings.GetSettingsObject("$", "UICulture").Value;
            }
            else if (myPlatformUser != null && myPlatformUser.IsDEFAULTUICULTURENull() == false)
            {
                myUICulture = myPlatformUser.DEFAULTUICULTURE;
            }
            else if (mySessionManager.GetDefaultUICulture() != "")
            {
                myUICulture = mySessionManager.GetDefaultUICulture();
            }
            else if (aCurrentVisitorApplicationModule != null && aCurrentVisitorApplicationModule.ApplicationModuleRow != null)
            {
                myUICulture = aCurrentVisitorApplicationModule.ApplicationModuleRow.DEFAULTUICULTURE;
            }
            else
            {
                myUICulture = "FR-FR";
            }

            // When the culture is not among the given module's languages, the module default is
            // used and navigation is told; that fallback is the module's own and is not stored.
            if (aCurrentVisitorApplicationModule != null && !mySessionManager.ApplicationManager.GetApplicationModuleLanguages(aCurrentVisitorApplicationModule.ApplicationModuleRow).Any(e => string.Equals(e.UICULTURE, myUICulture, StringComparison.OrdinalIgnoreCase)))
            {
                myUICulture = aCurrentVisitorApplicationModule.ApplicationModuleRow.DEFAULTUICULTURE;

                Navigation.DoChangeUICulture(myUICulture);
            }
            else
            {
                // Otherwise the result is stored as the global "$" setting; it is not saved here.
                mySettings.AddSettingsObject("$", "UICulture", myUICulture);
            }
        }
        /// <summary>
        /// Change la culture de l'interface de l'utilisateur courant.
        /// </summary>
        /// <param name="aUICulture"></param>
        public void ChangeUICulture(string aUICulture)
        {
            // Stored under the current base module, not under "$", so it outranks the global value
            // in DefineUICulture for this module only.
            AddSettingsObject("UICulture", aUICulture);

            mySessionManager.SaveSettings();

            Navigation.DoChangeUICulture(aUICulture);
        }

        /// <summary>
        /// Retourne la liste de toutes les langues disponibles de l'application.
        /// </summary>
        public APPLICATIONLANGUAGERow[] GetAvailableLanguages()
        {
            if (myNavigation.CurrentApplicationModule == null)
            {
                return new APPLICATIONLANGUAGERow[0];
            }

            return mySessionManager.ApplicationManager.GetApplicationModuleLanguages(myNavigation.CurrentApplicationModule.ApplicationModuleRow);
        }
        /// <summary>
        /// Retourne la langue de l'application correspondant à l'UICulture.
        /// </summary>
        /// <param name="aUICultureName"></param>
        public APPLICATIONLANGUAGERow GetAvailableLanguageWithUICulture(string aUICultureName)
        {
            // Searches every application language, not only those of the current module; returns
            // null when nothing matches.
            return mySessionManager.ApplicationManager.PlatformDataset.APPLICATIONLANGUAGE.Where(e => e.UICULTURE.ToUpper() == aUICultureName.ToUpper()).FirstOrDefault();
        }
        /// <summary>
        /// Retourne true si l'UICulture est disponible pour le visiteur.
        /// </summary>
        /// <param name="aUICulture"></param>
        public bool IsUICultureAvailable(string aUICulture)
        {
            if (aUICulture == null) return false;

            aUICulture = aUICulture.ToUpper();

            bool myIsAvailable = false;
            foreach (APPLICATIONLANGUAGERow myApplicationLanguage in GetAvailableLanguages())
            {
                if (myApplicationLanguage.UICULTURE.ToUpper() == aUICulture)
                {
                    myIsAvailable = true;
                    break;
                }
            }

            return myIsAvailable;
        }

        /// <summary>
        /// Sauvegarde l'utilisateur.
        /// </summary>
        public void Save()
        {
            // Selection is saved before settings; if Selection.Save throws, settings are not
            // saved.
            mySelection.Save();
            mySettings.Save();
        }

        #endregion
    }
}
