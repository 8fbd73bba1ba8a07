// Stand-in for the maker's central servers (not the real services): the operations of the central
// update service (SWH_CentralService), answered from data/software.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using draretra.system.tracking;
using draretra.versioning;

namespace CentralServices
{
    /// <summary>
    /// Module versions: the last stand-alone versions, the last platform versions, and the update
    /// requests it is sent (kept in memory).
    /// </summary>
    public class SwhCentralService
    {
        #region Fields
        private const string mySource = "SWH_CentralService";
        private static readonly string[] myLookupTables = { "XSWHAPPLICATIONMODULEGROUP", "XSWHARCHITECTURE", "XSWHENVIRONMENT", "XSWHOPERATINGSYSTEM", "APPLICATIONLANGUAGE" };
        private readonly string myDataFilePath;
        private readonly List<PlatformUpdateRequest> myRecordedRequests = new List<PlatformUpdateRequest>();
        #endregion

        #region Constructors
        /// <summary>Creates the service on a data folder.</summary>
        public SwhCentralService(string aDataFolderPath)
        {
            myDataFilePath = Path.Combine(aDataFolderPath, "software.xml");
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
                    ["GetLastStandAloneVersions"] = GetLastStandAloneVersions,
                    ["GetLastPlatformVersions"] = GetLastPlatformVersions,
                    ["RequestUpdate"] = RequestUpdate,
                };
            }
        }
        #endregion

        #region Methods
        /// <summary>Gets a copy of the update requests recorded so far.</summary>
        public List<PlatformUpdateRequest> GetRecordedRequests()
        {
            lock (myRecordedRequests)
            {
                return new List<PlatformUpdateRequest>(myRecordedRequests);
            }
        }
        #endregion

        #region Operations
        // (aUserLogin, aUserPassword, aCurrencyCode, someLanguageCodes, someModuleNames,
        // someModuleGroupNames, someOperatingSystems): the stand-alone builds of the requested
        // modules, groups, operating systems, languages (a build without language is for all) and
        // currency, the highest VERSION of each build, with the lookup rows they use.
        private (TaskLog, string) GetLastStandAloneVersions(XElement aOperation)
        {
            XElement lData = XElement.Load(myDataFilePath);
            string lCurrencyCode = Soap.Text(aOperation, "aCurrencyCode") ?? "";
            List<string> lLanguages = Soap.Texts(aOperation, "someLanguageCodes");
            List<string> lModules = Soap.Texts(aOperation, "someModuleNames");
            List<string> lGroups = Soap.Texts(aOperation, "someModuleGroupNames");
            List<string> lOperatingSystems = Soap.Texts(aOperation, "someOperatingSystems");
            List<XElement> lBuilds = DataSetXml.Rows(lData, "XSWHAPPLICATIONMODULE").Where(r =>
                (DataSetXml.Value(r, "PRODUCTKIND") == "" || DataSetXml.Value(r, "PRODUCTKIND") == ProductKind.Standalone.ToString())
                && DataSetXml.Matches(DataSetXml.Value(r, "NAME"), lModules)
                && DataSetXml.Matches(LookUp(lData, r, "XSWHAPPLICATIONMODULEGROUP", "NAME"), lGroups)
                && DataSetXml.Matches(LookUp(lData, r, "XSWHOPERATINGSYSTEM", "NAME"), lOperatingSystems)
                && (DataSetXml.Value(r, "APPLICATIONLANGUAGE_ID") == "" || DataSetXml.Matches(LookUp(lData, r, "APPLICATIONLANGUAGE", "UICULTURE"), lLanguages))
                && (lCurrencyCode == "" || string.Equals(DataSetXml.Value(r, "CURRENCYCODE"), lCurrencyCode, StringComparison.OrdinalIgnoreCase)))
                .GroupBy(r => string.Join("|", new[] { "NAME", "XSWHOPERATINGSYSTEM_ID", "XSWHARCHITECTURE_ID", "XSWHENVIRONMENT_ID", "APPLICATIONLANGUAGE_ID", "CURRENCYCODE" }.Select(c => DataSetXml.Value(r, c))))
                .Select(g => Last(g)).ToList();

            List<XElement> lTables = new List<XElement> { DataSetXml.Table("XSWHAPPLICATIONMODULE", lBuilds) };
            foreach (string tTable in myLookupTables)
            {
                HashSet<string> lUsedIds = DataSetXml.Values(lBuilds, tTable + "_ID");
                lTables.Add(DataSetXml.Table(tTable, DataSetXml.Rows(lData, tTable).Where(r => lUsedIds.Contains(DataSetXml.Value(r, "ID"))
                    || (tTable == "APPLICATIONLANGUAGE" && DataSetXml.Matches(DataSetXml.Value(r, "UICULTURE"), lLanguages)))));
            }
            return (new TaskLog(), DataSetXml.Write(lTables.ToArray()));
        }

        // (aLogUserCompleteLogin, aLogUserPassword, someUpdateInformationRequests): each request
        // filled with the highest platform version of its PlatformModuleId (NewVersion, CreationDate,
        // SetupFileUrl, SetupFileSize), as a DataContract ArrayOfUpdateInformationRequest.
        private (TaskLog, string) GetLastPlatformVersions(XElement aOperation)
        {
            TaskLog lTaskLog = new TaskLog();
            XElement lData = XElement.Load(myDataFilePath);
            UpdateInformationRequest[] lRequests = Soap.Contracts<UpdateInformationRequest>(aOperation, "someUpdateInformationRequests");
            foreach (UpdateInformationRequest tRequest in lRequests)
            {
                List<XElement> lVersions = DataSetXml.Rows(lData, "XSWHAPPLICATIONMODULE").Where(r =>
                    DataSetXml.Value(r, "PRODUCTKIND") == ProductKind.Platform.ToString() && DataSetXml.Value(r, "APPLICATIONMODULE_ID") == tRequest.PlatformModuleId.ToString()).ToList();
                if (lVersions.Count == 0)
                {
                    lTaskLog.AddTaskWarning("No version of the platform module " + tRequest.PlatformModuleId, TaskResult.TaskResultCriticality.Minor, mySource);
                    continue;
                }
                XElement lLast = Last(lVersions);
                tRequest.NewVersion = DataSetXml.Value(lLast, "VERSION");
                tRequest.CreationDate = DataSetXml.Value(lLast, "RELEASEDATE");
                tRequest.SetupFileUrl = DataSetXml.Value(lLast, "DOWNLOADURL");
                tRequest.SetupFileSize = DataSetXml.Value(lLast, "SETUPFILESIZE");
            }
            StringBuilder lValue = new StringBuilder();
            using (XmlWriter lWriter = XmlWriter.Create(lValue, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new DataContractSerializer(typeof(UpdateInformationRequest[])).WriteObject(lWriter, lRequests);
            }
            return (lTaskLog, lValue.ToString());
        }

        // (aUserLogin, aUserPassword, somePlatformUpdateRequests): records the requests and answers
        // how many it recorded.
        private (TaskLog, string) RequestUpdate(XElement aOperation)
        {
            PlatformUpdateRequest[] lRequests = Soap.Contracts<PlatformUpdateRequest>(aOperation, "somePlatformUpdateRequests");
            lock (myRecordedRequests)
            {
                myRecordedRequests.AddRange(lRequests);
            }
            return (new TaskLog(), lRequests.Length.ToString());
        }
        #endregion

        #region Private methods
        // The value of a column of the lookup row a build points to through aTable + "_ID".
        private static string LookUp(XElement aData, XElement aRow, string aTableName, string aColumnName)
        {
            string lId = DataSetXml.Value(aRow, aTableName + "_ID");
            XElement lRow = DataSetXml.Rows(aData, aTableName).FirstOrDefault(r => DataSetXml.Value(r, "ID") == lId);
            return lRow == null ? "" : DataSetXml.Value(lRow, aColumnName);
        }

        // The row of the highest VERSION (a version that does not parse counts as 0).
        private static XElement Last(IEnumerable<XElement> someRows)
        {
            return someRows.OrderByDescending(r => Version.TryParse(DataSetXml.Value(r, "VERSION"), out Version lVersion) ? lVersion : new Version(0, 0)).First();
        }
        #endregion
    }
}
