/*
 * Builds the runtime central business dictionary by deserializing XML into this type with
 * XmlSerializer. The XML comes from one of three sources: a resource embedded in the alrorio
 * assembly, a core.dkmx file under a given lib folder, or a web service that returns it as a
 * string. Load walks a caller-ordered list of source kinds and keeps the first result that is not
 * null, so list order sets precedence. LoadFromXmlString parses the text, can validate it against
 * embedded XSDs, and deserializes only if that left no error, exception or warning. Failures go
 * into TaskLog objects and are not thrown to the caller.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Xml.Schema;
using draretra.system.tracking;
using draretra.data;
using draretra.data.serialization;
using draretra.business.dictionaries;
using alrorio.PTF_CentralDictionaryService;
using System.Collections.Generic;
using draretra.business.services;
using draretra.business.objects;

/// <summary>
/// Dictionaries allows all business library
/// Presentation Layer dictionaries class reading XML representation
/// </summary>
namespace alrorio.business.dictionaries
{
    /// <summary>
    /// Presentation Layer Central Business Dictionairy class
    /// </summary>
    [XmlTypeAttribute("RuntimeCentralBusinessDictionary", Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlRoot("centralBusinessDictionary", Namespace = "http://www.w3.org/2001/galdevio.xsd", IsNullable = false)]
    public class RuntimeCentralBusinessDictionary : CentralBusinessDictionary
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RuntimeCentralBusinessDictionary()
        {
        }

        /// <summary>
        /// Load the dictionnary from a local files
        /// </summary>
        /// <param name="aLibFolderPath">lib folder path on UI machine.</param>
        /// <returns>CentralBusinessDictionary</returns>
        private static RuntimeCentralBusinessDictionary GetCentralBusinessDictionaryFromLocalFile(string aLibFolderPath)
        {
            // Stays null when the folder path is null or the file is absent, and Load takes that
            // as "not found here" and moves to the next source kind.
            RuntimeCentralBusinessDictionary lCentralBusinessDictionary = null;

            // Special Case : 
            // Local File Path is defined by the UI-WEB but is on your UI Workstation

            string lCentralBusinessDictionaryFilePath = aLibFolderPath;

            if (lCentralBusinessDictionaryFilePath != null)
            {
                // Adds the platform separator only when it is missing, so "lib" and "lib/" both
                // resolve to "lib/core.dkmx" where the separator is '/'.
                if (!lCentralBusinessDictionaryFilePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    lCentralBusinessDictionaryFilePath = lCentralBusinessDictionaryFilePath + Path.DirectorySeparatorChar;
                }

                lCentralBusinessDictionaryFilePath = lCentralBusinessDictionaryFilePath + "core.dkmx";

                if (lCentralBusinessDictionaryFilePath != null)
                {
                    // A missing file is not an error and just returns null; a file that exists but
                    // fails to deserialize throws, and that exception reaches the catch in Load.
                    if (File.Exists(lCentralBusinessDictionaryFilePath))
                    {
                        using (StreamReader lStreamReader = new StreamReader(lCentralBusinessDictionaryFilePath))
                        {
                            // The serializer takes the expected root element and namespace from
                            // the XmlRoot attribute on this class, so the file must use that root.
                            XmlSerializer lXmlSerializer = new XmlSerializer(typeof(RuntimeCentralBusinessDictionary));
                            lCentralBusinessDictionary = (RuntimeCentralBusinessDictionary)lXmlSerializer.Deserialize(lStreamReader);
                        }
                    }
                }
            }

            return lCentralBusinessDictionary;
        }


        /// <summary>
        /// Get the default core.galdevio
        /// </summary>
        /// <returns></returns>
        private static RuntimeCentralBusinessDictionary GetCentralBusinessDictionaryFromRuntimeResource()
        {
            RuntimeCentralBusinessDictionary lCentralBusinessDictionary = null;

            // Looks up the assembly by its simple name and reads the dictionary from its embedded
            // resource "alrorio.core.dkmx"; GetManifestResourceStream returns null when no
            // resource of that name exists.
            Assembly lCurrentAssembly = Assembly.Load("alrorio");

            if (lCurrentAssembly != null)
            {
                using (Stream lStream = lCurrentAssembly.GetManifestResourceStream("alrorio.core.dkmx"))
                {
                    XmlSerializer lXmlSerializer = new XmlSerializer(typeof(RuntimeCentralBusinessDictionary));
                    lCentralBusinessDictionary = (RuntimeCentralBusinessDictionary)lXmlSerializer.Deserialize(lStream);
                }
            }

            return lCentralBusinessDictionary;
        }

        /// <summary>
        /// Get the Central Business dictionary from the Web referential.
        /// </summary>
        /// <returns>CentralBusinessDictionary</returns>
        protected static RuntimeCentralBusinessDictionary GetDictionaryFromWebService()
        {
            // Any exception inside the try, from the service call or from parsing, is caught below
            // and leaves this null, so Load falls through to the next source kind.
            RuntimeCentralBusinessDictionary lDictionary = null;

            try
            {
                CentralDictionaryServiceClient lWebservice = new CentralDictionaryServiceClient();

                WebRequestResult lWebResult = lWebservice.GetCentralDictionary("", "", BusinessObjectVisibility.LibraryMethodOnly);

                TaskLog lLoadTaskLog = new TaskLog();
                // The service reports its own outcome as an XML task log string; the dictionary
                // text is used only when that log holds no error or exception, and warnings are
                // tolerated.
                TaskLog lResultTaskLog = TaskLog.LoadFromXmlString(lWebResult.TaskLog, false, lLoadTaskLog);

                if (!lResultTaskLog.HasTaskErrorsOrExceptions())
                {
                    // The returned XML is deserialized without schema validation.
                    lDictionary = LoadFromXmlString(lWebResult.Value, false, lLoadTaskLog);
                }
            }
            catch { }

            return lDictionary;
        }

        /// <summary>
        /// Load the dictionary
        /// </summary>
        /// <param name="aTaskLog">TaskLog.</param>
        /// <param name="someDataSourceKinds">DataSources to use.</param>
        /// <param name="aLibFolderPath">Lib folder root path to use.</param>
        /// <returns>The Dictionary</returns>
        public static RuntimeCentralBusinessDictionary Load(
            TaskLog aTaskLog,
            List<DataSourceKind> someDataSourceKinds = null,
            string aLibFolderPath = null)
        {
            // Starts non-null, so if the list is empty, or its first kind is none of the three
            // handled below, the null test breaks at once and an empty dictionary is returned
            // instead of null.
            RuntimeCentralBusinessDictionary lDictionary = new RuntimeCentralBusinessDictionary();

            // When the caller passes null, the embedded resource is tried first and the local file
            // is consulted only if the resource yields null.
            someDataSourceKinds = someDataSourceKinds ?? new List<DataSourceKind>(new DataSourceKind[] { DataSourceKind.DefaultFile, DataSourceKind.LocalFile });

            TaskLog lLoadTaskLog = new TaskLog(TaskLog.LogMode.Default);

            try
            {
                // Each source overwrites lDictionary. For example, with [LocalFile, DefaultFile]
                // and no core.dkmx in the folder, LocalFile yields null and the embedded resource
                // is used.
                foreach (DataSourceKind lDataSourceKind in someDataSourceKinds)
                {
                    switch (lDataSourceKind)
                    {
                        case DataSourceKind.DefaultFile:
                            lDictionary = GetCentralBusinessDictionaryFromRuntimeResource();
                            break;

                        case DataSourceKind.LocalFile:
                            lDictionary = GetCentralBusinessDictionaryFromLocalFile(aLibFolderPath);
                            break;

                        case DataSourceKind.WebService:
                            lDictionary = GetDictionaryFromWebService();
                            break;
                    }

                    // Core Dictionnary found
                    if (lDictionary != null)
                        break;
                }
            }
            catch(Exception e)
            {
                // An exception from a source ends the loop, and lDictionary keeps its value from
                // before that call. That is the empty instance if the first source threw, or null
                // if an earlier source had returned null.
                lLoadTaskLog.AddTaskException(e, TaskResult.TaskResultCriticality.Critical, "");
            }

            // The caller's log receives results only when something was logged, and aTaskLog is
            // used without a null check in that case.
            if (lLoadTaskLog.HasTaskErrorsOrExceptionsOrWarnings())
                aTaskLog.AddTaskResults(lLoadTaskLog);

            return lDictionary;
        }

        /// <summary>
        /// Load the dictionnairy from an XML string
        /// </summary>
        /// <param name="aXmlString">XML representation of the Dictionnary</param>
        /// <param name="aIsCheckXml">Validate the XML against the schemas</param>
        /// <param name="aLoadTaskLog">TaskLog receiving the loading results</param>
        /// <returns>the Dictionnary</returns>
        public static RuntimeCentralBusinessDictionary LoadFromXmlString(string aXmlString, bool aIsCheckXml, TaskLog aLoadTaskLog)
        {
            // Null is returned whenever parsing, validation or deserialization fails, with the
            // reason recorded in the task log.
            RuntimeCentralBusinessDictionary lDictionary = null;

            TaskLog lCurrentTaskLog = new TaskLog(TaskLog.LogMode.Default);

            try
            {
                // Parse XmlString to XDocument
                XDocument lXDoc = XDocument.Parse(aXmlString);

                // XDocument.Parse runs even when validation is off, so malformed XML throws before
                // the serializer ever sees it.
                if (aIsCheckXml)
                {
                    #region checkXml

                    // Checking XML 
                    // Loading XSD set
                    Assembly lCurrentAssembly = Assembly.Load("alrorio");

                    // XsdLoader resolves these schema resource names against the alrorio assembly;
                    // RuntimeScriptDictionary.LoadFromXmlString uses the same eight names.
                    List<String> lListResourcesXsd = new List<String>();

                    lListResourcesXsd.Add("core.xsd");
                    lListResourcesXsd.Add("GALDEVIO.xsd");
                    lListResourcesXsd.Add("GALDEVIO-manipulation.xsd");
                    lListResourcesXsd.Add("GALDEVIO-interface.xsd");
                    lListResourcesXsd.Add("components.xsd");
                    lListResourcesXsd.Add("ScriptWords.xsd");
                    lListResourcesXsd.Add("ScriptGroups.xsd");
                    lListResourcesXsd.Add("OntologyDictionary.xsd");

                    XmlSchemaSet lSchemaSet = XsdLoader.GetXmlSchemaSet(lCurrentAssembly, lListResourcesXsd);

                    // XDoc Validation Call
                    lXDoc.Validate(lSchemaSet, delegate(Object sender, ValidationEventArgs e)
                    {
                        // Every validation event, warning or error alike, is logged as a critical
                        // error, so any event blocks deserialization below.
                        lCurrentTaskLog.AddTaskError(
                            "", TaskResult.TaskResultCriticality.Critical, "", e.Message);
                    });

                    #endregion

                }

                // Deserialization needs a log with no error, exception or warning; when
                // aIsCheckXml is false the log is still empty here, so this step always runs.
                if (!lCurrentTaskLog.HasTaskErrorsOrExceptionsOrWarnings())
                {
                    // Deserialize
                    XmlSerializer lXmlSerializer = new XmlSerializer(typeof(RuntimeCentralBusinessDictionary));
                    StringReader lStringReader = new StringReader(aXmlString);
                    // Reads from the original string rather than the validated XDocument; a root
                    // element not matching the XmlRoot attribute makes the serializer throw, and
                    // the catch below logs it.
                    lDictionary = (RuntimeCentralBusinessDictionary)lXmlSerializer.Deserialize(XmlReader.Create(lStringReader));
                }

            }
            catch (Exception e)
            {
                lCurrentTaskLog.AddTaskException(e, TaskResult.TaskResultCriticality.Critical, "");
            }

            // A null aLoadTaskLog is accepted, and the results are then discarded.
            if (aLoadTaskLog != null)
                aLoadTaskLog.AddTaskResults(lCurrentTaskLog);

            return lDictionary;
        }
    }
}
