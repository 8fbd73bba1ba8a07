using System;
using System.Collections.Generic;
using System.Linq;

using alrorio.data.platform;

using APPLICATIONMODULERow = alrorio.data.platform.PlatformDataset.APPLICATIONMODULERow;

namespace alrorio.session
{
    /// <summary>
    /// A module of the application as a visitor sees it: its address in the instance, its
    /// visibility, and its child modules split into universes and sub-modules.
    /// </summary>
    public class VisitorApplicationModule
    {
        /// <summary>
        /// Who may use the module; a VISIBILITY that names none of them reads as Public.
        /// </summary>
        public enum VisitorApplicationModuleVisibility { Public, Private, Customer, Internal }

        #region Members

        VisitorApplicationModule myParent;
        APPLICATIONMODULERow myApplicationModuleRow;
        string myUrl = "";
        VisitorApplicationModuleVisibility myVisibility;
        List<VisitorApplicationModule> mySubModules = new List<VisitorApplicationModule>();
        List<VisitorApplicationModule> myUniverses = new List<VisitorApplicationModule>();

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the module of a row for a visitor, its URL being the FULLURL of its instance in
        /// the named application instance; with aIsSubModulesLoaded its child modules (PARENT_ID)
        /// are built too, those of KIND or SUBKIND "Universe" as universes, the others as
        /// sub-modules.
        /// </summary>
        public VisitorApplicationModule(VisitorApplicationModule aParent, APPLICATIONMODULERow aApplicationModuleRow, Visitor aVisitor, bool aIsSubModulesLoaded, string aApplicationInstanceName)
        {
            myParent = aParent;
            myApplicationModuleRow = aApplicationModuleRow;

            PlatformDataset lPlatformDataset = aVisitor.SessionManager.ApplicationManager.PlatformDataset;
            PlatformDataset.APPLICATIONMODULEINSTANCERow lInstance = aApplicationModuleRow.GetAPPLICATIONMODULEINSTANCERows()
                .FirstOrDefault(e => lPlatformDataset.APPLICATIONINSTANCE.Any(i => i.ID == e.APPLICATIONINSTANCE_ID && i.NAME == aApplicationInstanceName));
            if (lInstance != null && !lInstance.IsFULLURLNull())
                myUrl = lInstance.FULLURL;

            Enum.TryParse(Convert.ToString(aApplicationModuleRow["VISIBILITY"]), true, out myVisibility);

            if (!aIsSubModulesLoaded)
                return;

            foreach (APPLICATIONMODULERow tChildRow in lPlatformDataset.APPLICATIONMODULE.Where(e => !e.IsPARENT_IDNull() && e.PARENT_ID == aApplicationModuleRow.ID))
            {
                VisitorApplicationModule lChild = new VisitorApplicationModule(this, tChildRow, aVisitor, true, aApplicationInstanceName);
                bool lIsUniverse = string.Equals(Convert.ToString(tChildRow["KIND"]), "Universe", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Convert.ToString(tChildRow["SUBKIND"]), "Universe", StringComparison.OrdinalIgnoreCase);
                (lIsUniverse ? myUniverses : mySubModules).Add(lChild);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Module this one belongs to, null for a top-level module.
        /// </summary>
        public VisitorApplicationModule Parent
        {
            get { return myParent; }
        }

        /// <summary>
        /// Name of the module.
        /// </summary>
        public string Name
        {
            get { return myApplicationModuleRow.NAME; }
        }

        /// <summary>
        /// Address of the module in the application instance, "" when it has none there.
        /// </summary>
        public string Url
        {
            get { return myUrl; }
        }

        /// <summary>
        /// Platform row of the module.
        /// </summary>
        public APPLICATIONMODULERow ApplicationModuleRow
        {
            get { return myApplicationModuleRow; }
        }

        /// <summary>
        /// Who may use the module.
        /// </summary>
        public VisitorApplicationModuleVisibility Visibility
        {
            get { return myVisibility; }
        }

        /// <summary>
        /// Child modules that are not universes.
        /// </summary>
        public List<VisitorApplicationModule> SubModules
        {
            get { return mySubModules; }
        }

        /// <summary>
        /// Child modules of kind Universe.
        /// </summary>
        public List<VisitorApplicationModule> Universes
        {
            get { return myUniverses; }
        }

        #endregion
    }
}
