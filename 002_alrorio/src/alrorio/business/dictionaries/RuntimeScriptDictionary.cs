/*
 * Holds a list of script words for the presentation layer. The list is filled by copying the words
 * exposed by a runtime dynamic business dictionary or by a single runtime dynamic business
 * library, or by deserializing XML. Both filling constructors call GetScriptWords on their source
 * and store each word's Clone() result in myScriptWords. LoadFromXmlString follows the same parse,
 * optional schema check and deserialize sequence as the central dictionary loader. It logs
 * failures to a TaskLog and returns null instead of throwing.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Xml.Schema;
using System.IO;
using draretra.business.dictionaries;
using draretra.data.serialization;
using draretra.system.tracking;
using draretra.system.script;
using alrorio.business.libraries;
using System.Collections.Generic;

namespace alrorio.business.dictionaries
{
    /// <summary>
    /// Presentation Layer Script Dictionnary class
    /// </summary>
    [XmlTypeAttribute("RuntimeScriptDictionary", Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlRoot("scriptDictionary", Namespace = "http://www.w3.org/2001/galdevio.xsd", IsNullable = false)]
    public class RuntimeScriptDictionary : ScriptDictionary
    {
        //-------------------------------------------------------------------
        /// <summary>
        /// RuntimeScriptDictionary constructor
        /// </summary>
        public RuntimeScriptDictionary()
        {
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// RuntimeScriptDictionary constructor
        /// </summary>
        /// <param name="aRuntimeDynamicBusinessDictionary">RuntimeDynamicBusinessDictionary</param>
        /// <param name="someBusinessLibraryIds">List of library IDs</param>
        /// <param name="aIsConsiderUnbrowsableWords">Flag , consider notbrowsed words</param>
        public RuntimeScriptDictionary(RuntimeDynamicBusinessDictionary aRuntimeDynamicBusinessDictionary, List<string> someBusinessLibraryIds, bool aIsConsiderUnbrowsableWords)
        {
            // With a null source the list is not assigned here, so myScriptWords keeps whatever
            // the base class provides.
            if (aRuntimeDynamicBusinessDictionary != null)
            {
                // Load every business library inside the dictionary
                myScriptWords = new List<ScriptWord>();

                // The library ids and the unbrowsable flag pass straight to GetScriptWords, which
                // selects the words; only the values of the returned collection are kept and its
                // keys are dropped.
                foreach (DynamicScriptWord lDynamicScriptWord in aRuntimeDynamicBusinessDictionary.GetScriptWords(someBusinessLibraryIds, aIsConsiderUnbrowsableWords).Values)
                {
                    // Stores what Clone returns rather than the word object held by the source
                    // dictionary.
                    myScriptWords.Add(lDynamicScriptWord.Clone());
                }
            }
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// RuntimeScriptDictionary constructor
        /// </summary>
        /// <param name="aRuntimeDynamicBusinessLibrary">RuntimeDynamicBusinessLibrary</param>
        public RuntimeScriptDictionary(RuntimeDynamicBusinessLibrary aRuntimeDynamicBusinessLibrary)
        {
            // Same as the dictionary constructor but limited to one library; a null library leaves
            // myScriptWords unassigned.
            if (aRuntimeDynamicBusinessLibrary != null)
            {
                myScriptWords = new List<ScriptWord>();

                foreach (DynamicScriptWord lDynamicScriptWord in aRuntimeDynamicBusinessLibrary.GetScriptWords().Values)
                {
                    myScriptWords.Add(lDynamicScriptWord.Clone());
                }
            }
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// Load script dictionary from XML string
        /// </summary>
        /// <param name="aXmlString">Variable type string</param>
        /// <param name="aIsCheckXml">Validate the XML against the schemas</param>
        /// <param name="aLoadTaskLog">Variable type TaskLog</param>
        /// <returns>
        /// Return an element of type RuntimeScriptDictionary.
        /// </returns>
        public static RuntimeScriptDictionary LoadFromXmlString(string aXmlString, bool aIsCheckXml, TaskLog aLoadTaskLog)
        {
            // Stays null on any parse, validation or deserialization failure.
            RuntimeScriptDictionary lScriptDictionnary = null;

            TaskLog lCurrentTaskLog = new TaskLog(TaskLog.LogMode.Default);

            try
            {
                // Parse XmlString to XDocument
                XDocument lXDoc = XDocument.Parse(aXmlString);

                // XDocument.Parse runs regardless of this flag, so malformed text fails before any
                // validation.
                if (aIsCheckXml)
                {
                    #region checkXml

                    // Checking XML 
                    // Loading XSD set
                    Assembly lCurrentAssembly = Assembly.Load("alrorio");

                    // Same eight schema resources as
                    // RuntimeCentralBusinessDictionary.LoadFromXmlString, resolved by XsdLoader
                    // against the alrorio assembly.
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
                        // Each validation event, warnings included, becomes a critical error,
                        // which the check below treats as blocking.
                        lCurrentTaskLog.AddTaskError(
                            "", TaskResult.TaskResultCriticality.Critical, "", e.Message);
                    });

                    #endregion

                }

                // Deserialization runs only on an empty error and warning log, which is always the
                // case here when aIsCheckXml is false.
                if (!lCurrentTaskLog.HasTaskErrorsOrExceptionsOrWarnings())
                {
                    // Deserialize
                    XmlSerializer lXmlSerializer = new XmlSerializer(typeof(RuntimeScriptDictionary));
                    StringReader lStringReader = new StringReader(aXmlString);
                    // The serializer expects the scriptDictionary root in the namespace set by
                    // XmlRoot; any other root throws, and the catch below logs it.
                    lScriptDictionnary = (RuntimeScriptDictionary)lXmlSerializer.Deserialize(XmlReader.Create(lStringReader));
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged as critical and not rethrown, so the caller sees only a
                // null result and the log.
                lCurrentTaskLog.AddTaskException(e, TaskResult.TaskResultCriticality.Critical, "");
            }

            // Passing a null log discards the results.
            if (aLoadTaskLog != null)
                aLoadTaskLog.AddTaskResults(lCurrentTaskLog);

            // Return Script Dictionary
            return lScriptDictionnary;
        }
    }
}
