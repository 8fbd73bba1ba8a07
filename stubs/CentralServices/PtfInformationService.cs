// Stand-in for the maker's central servers (not the real services): the operations of
// PTF_CentralInformationService, answered from data/instances/*.xml and data/sessions.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using draretra.system.tracking;

namespace CentralServices
{
    /// <summary>
    /// Platform information: the tables of an application instance, the instance list and the
    /// session row of a user.
    /// </summary>
    public class PtfInformationService
    {
        #region Fields
        private const string mySource = "PTF_CentralInformationService";
        // The tables ApplicationManager imports, in its order.
        private static readonly string[] myPlatformTables = { "PERMISSION", "APPLICATIONINSTANCE", "APPLICATIONMODULEINSTANCE",
            "APPLICATIONMODULEINSTANCE_PLATFORMDOMAIN_ASSIGNEDTO", "GLOBALLABEL", "APPLICATIONMODULE", "APPLICATIONMODULESECTION",
            "APPLICATIONLANGUAGE", "APPLICATIONMODULELANGUAGE", "APPLICATIONINSTANCE_APPLICATIONLANGUAGE", "XWSREGISTRY" };
        private readonly string myDataFolderPath;
        #endregion

        #region Constructors
        /// <summary>Creates the service on a data folder.</summary>
        public PtfInformationService(string aDataFolderPath)
        {
            myDataFolderPath = aDataFolderPath;
        }
        #endregion

        #region Properties
        /// <summary>Gets the operations by name.</summary>
        public Dictionary<string, Func<XElement, (TaskLog, string)>> Operations
        {
            get
            {
                return new Dictionary<string, Func<XElement, (TaskLog, string)>>
                {
                    ["GetApplicationInstanceInformation"] = GetApplicationInstanceInformation,
                    ["GetInstanceInformation"] = GetInstanceInformation,
                    ["GetSessionInformation"] = GetSessionInformation,
                };
            }
        }
        #endregion

        #region Operations
        // (aUserCompleteLogin, aUserPassword, aApplicationInstanceName): the platform tables of the
        // instance, keeping only the rows linked to it.
        private (TaskLog, string) GetApplicationInstanceInformation(XElement aOperation)
        {
            TaskLog lTaskLog = new TaskLog();
            string lName = Soap.Text(aOperation, "aApplicationInstanceName") ?? "";
            XElement lDataSet = LoadInstanceFiles().FirstOrDefault(d => DataSetXml.Rows(d, "APPLICATIONINSTANCE").Any(r => DataSetXml.Value(r, "NAME") == lName));
            if (lDataSet == null)
            {
                lTaskLog.AddTaskError("Unknown application instance: " + lName, TaskResult.TaskResultCriticality.Critical, mySource, "");
                return (lTaskLog, "");
            }

            HashSet<string> lInstanceIds = DataSetXml.Values(DataSetXml.Rows(lDataSet, "APPLICATIONINSTANCE").Where(r => DataSetXml.Value(r, "NAME") == lName), "ID");
            List<XElement> lModuleInstances = DataSetXml.Rows(lDataSet, "APPLICATIONMODULEINSTANCE").Where(r => lInstanceIds.Contains(DataSetXml.Value(r, "APPLICATIONINSTANCE_ID"))).ToList();
            HashSet<string> lModuleIds = DataSetXml.Values(lModuleInstances, "APPLICATIONMODULE_ID");
            // The parent modules come along so that the module tree stays whole.
            Dictionary<string, string> lParentIds = DataSetXml.Rows(lDataSet, "APPLICATIONMODULE").ToDictionary(r => DataSetXml.Value(r, "ID"), r => DataSetXml.Value(r, "PARENT_ID"));
            foreach (string tModuleId in lModuleIds.ToList())
            {
                string lId = tModuleId;
                while (lParentIds.TryGetValue(lId, out string lParentId) && lParentId != "" && lModuleIds.Add(lParentId))
                {
                    lId = lParentId;
                }
            }
            HashSet<string> lLanguageIds = DataSetXml.Values(DataSetXml.Rows(lDataSet, "APPLICATIONMODULELANGUAGE").Where(r => lModuleIds.Contains(DataSetXml.Value(r, "APPLICATIONMODULE_ID"))), "APPLICATIONLANGUAGE_ID");
            lLanguageIds.UnionWith(DataSetXml.Values(DataSetXml.Rows(lDataSet, "APPLICATIONINSTANCE_APPLICATIONLANGUAGE").Where(r => lInstanceIds.Contains(DataSetXml.Value(r, "APPLICATIONINSTANCE_ID"))), "APPLICATIONLANGUAGE_ID"));
            HashSet<string> lUICultures = DataSetXml.Values(DataSetXml.Rows(lDataSet, "APPLICATIONLANGUAGE").Where(r => lLanguageIds.Contains(DataSetXml.Value(r, "ID"))), "UICULTURE");

            // A row is kept when its own id and every link it holds point into the instance.
            Dictionary<string, HashSet<string>> lLinks = new Dictionary<string, HashSet<string>>
            {
                ["APPLICATIONINSTANCE"] = lInstanceIds,
                ["APPLICATIONMODULEINSTANCE"] = DataSetXml.Values(lModuleInstances, "ID"),
                ["APPLICATIONMODULE"] = lModuleIds,
                ["APPLICATIONLANGUAGE"] = lLanguageIds,
            };
            XElement[] lTables = myPlatformTables.Select(t => DataSetXml.Table(t, DataSetXml.Rows(lDataSet, t).Where(r =>
                (!lLinks.TryGetValue(t, out HashSet<string> lOwnIds) || lOwnIds.Contains(DataSetXml.Value(r, "ID")))
                && lLinks.All(l => DataSetXml.Value(r, l.Key + "_ID") == "" || l.Value.Contains(DataSetXml.Value(r, l.Key + "_ID")))
                && (t == "APPLICATIONLANGUAGE" || DataSetXml.Value(r, "UICULTURE") == "" || lUICultures.Contains(DataSetXml.Value(r, "UICULTURE")))))).ToArray();
            return (lTaskLog, DataSetXml.Write(lTables));
        }

        // (aUserCompleteLogin, aUserPassword): the APPLICATIONINSTANCE rows of every instance file.
        private (TaskLog, string) GetInstanceInformation(XElement aOperation)
        {
            return (new TaskLog(), DataSetXml.Write(DataSetXml.Table("APPLICATIONINSTANCE", LoadInstanceFiles().SelectMany(d => DataSetXml.Rows(d, "APPLICATIONINSTANCE")))));
        }

        // (aPlatformDomainId, aLogUserCompleteLogin, aLogUserPassword, aCurrentUserId): the user row
        // of that id in that domain, with its domain row.
        private (TaskLog, string) GetSessionInformation(XElement aOperation)
        {
            TaskLog lTaskLog = new TaskLog();
            string lDomainId = Soap.Number(aOperation, "aPlatformDomainId").ToString();
            string lUserId = Soap.Number(aOperation, "aCurrentUserId").ToString();
            XElement lDataSet = XElement.Load(Path.Combine(myDataFolderPath, "sessions.xml"));
            List<XElement> lUsers = DataSetXml.Rows(lDataSet, "PLATFORMUSER").Where(r => DataSetXml.Value(r, "ID") == lUserId && DataSetXml.Value(r, "PLATFORMDOMAIN_ID") == lDomainId).ToList();
            if (lUsers.Count == 0)
            {
                lTaskLog.AddTaskError("Unknown user " + lUserId + " in the platform domain " + lDomainId, TaskResult.TaskResultCriticality.Critical, mySource, "");
                return (lTaskLog, "");
            }
            return (lTaskLog, DataSetXml.Write(
                DataSetXml.Table("PLATFORMDOMAIN", DataSetXml.Rows(lDataSet, "PLATFORMDOMAIN").Where(r => DataSetXml.Value(r, "ID") == lDomainId)),
                DataSetXml.Table("PLATFORMUSER", lUsers)));
        }
        #endregion

        #region Private methods
        private IEnumerable<XElement> LoadInstanceFiles()
        {
            return Directory.GetFiles(Path.Combine(myDataFolderPath, "instances"), "*.xml").OrderBy(f => f, StringComparer.Ordinal).Select(f => XElement.Load(f));
        }
        #endregion
    }
}
