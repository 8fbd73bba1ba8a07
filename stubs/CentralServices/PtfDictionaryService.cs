// Stand-in for the maker's central servers (not the real services): the operations of
// PTF_CentralDictionaryService, answered from the XML files of data/dictionaries/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using draretra.system.tracking;

namespace CentralServices
{
    /// <summary>
    /// The central business dictionary and the task and script dictionaries of each business library.
    /// </summary>
    public class PtfDictionaryService
    {
        #region Fields
        private const string mySource = "PTF_CentralDictionaryService";
        private readonly string myDictionaryFolderPath;
        #endregion

        #region Constructors
        /// <summary>Creates the service on a data folder.</summary>
        public PtfDictionaryService(string aDataFolderPath)
        {
            myDictionaryFolderPath = Path.Combine(aDataFolderPath, "dictionaries");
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
                    ["GetCentralDictionary"] = o => (new TaskLog(), XElement.Load(Path.Combine(myDictionaryFolderPath, "central.xml")).ToString()),
                    ["GetBusinessTaskDictionary"] = o => GetLibraryDictionary("tasks", Soap.Text(o, "aBusinessLibraryId")),
                    ["GetScriptDictionary"] = o => GetLibraryDictionary("scripts", Soap.Text(o, "aBusinessLibraryId")),
                };
            }
        }
        #endregion

        #region Private methods
        // The file of a library is named after its id, with or without ".xml" added.
        private (TaskLog, string) GetLibraryDictionary(string aKind, string aBusinessLibraryId)
        {
            TaskLog lTaskLog = new TaskLog();
            string lFilePath = Directory.GetFiles(Path.Combine(myDictionaryFolderPath, aKind)).FirstOrDefault(f =>
                string.Equals(Path.GetFileName(f), aBusinessLibraryId, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Path.GetFileName(f), aBusinessLibraryId + ".xml", StringComparison.OrdinalIgnoreCase));
            if (lFilePath == null)
            {
                lTaskLog.AddTaskError("Unknown business library: " + aBusinessLibraryId, TaskResult.TaskResultCriticality.Error, mySource, "");
                return (lTaskLog, "");
            }
            return (lTaskLog, XElement.Load(lFilePath).ToString());
        }
        #endregion
    }
}
