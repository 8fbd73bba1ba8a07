/*
 * Two dictionary subclasses for runtime use, one for business entities and one for business tasks.
 * Each is built from a runtime dynamic dictionary filtered by library ids, from a single runtime
 * dynamic library, or by XmlSerializer from a document. The two classes differ only in the
 * inherited collection they fill and the root element they map to. Both LoadFromXmlString methods
 * parse the string, can validate it against schema resources of the "alrorio" assembly, and
 * deserialize only when the buffered log stays free of errors, exceptions and warnings. They then
 * copy that log into the caller's log and return the object or null.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Reflection;
using draretra.business.dictionaries;
using draretra.system.tracking;
using alrorio;
using alrorio.business.libraries;
using draretra.data.serialization;
using System.Xml.Linq;
using System.Xml.Schema;

#endregion

namespace alrorio.business.dictionaries
{
    #region Classes

    /// <summary>
    /// Represents a RuntimeBusinessEntityDictionary
    /// </summary>
    [XmlType(
        "RuntimeBusinessEntityDictionary",
        Namespace = "http://www.w3.org/2001/galdevio.xsd"
    )]
    [XmlRoot(
        ElementName = "businessEntityDictionary",
        IsNullable = false,
        Namespace = "http://www.w3.org/2001/galdevio.xsd"
    )]
    public class RuntimeBusinessEntityDictionary : BusinessEntityDictionary
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RuntimeBusinessEntityDictionary"/> class
        /// </summary>
        public RuntimeBusinessEntityDictionary()
        { 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RuntimeBusinessEntityDictionary"/> class
        /// </summary>
        public RuntimeBusinessEntityDictionary(
            RuntimeDynamicBusinessDictionary aRuntimeDynamicBusinessDictionary, List<string> someBusinessLibraryIds)
        {
            // A null dictionary leaves the inherited entity collection as the base class sets it;
            // the library ids are passed on unchanged to GetBusinessEntities.
            if (aRuntimeDynamicBusinessDictionary != null)
            {
                // Replaces the inherited collection with whatever the dictionary returns for these
                // libraries.
                myBusinessEntities = aRuntimeDynamicBusinessDictionary.GetBusinessEntities(someBusinessLibraryIds);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RuntimeBusinessEntityDictionary"/> class
        /// </summary>
        public RuntimeBusinessEntityDictionary(RuntimeDynamicBusinessLibrary aRuntimeDynamicBusinessLibrary)
        {
            // Builds from one library only, with no id filter; a null library leaves the inherited
            // collection untouched.
            if (aRuntimeDynamicBusinessLibrary != null)
            {
                myBusinessEntities = aRuntimeDynamicBusinessLibrary.GetBusinessEntities();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the RuntimeBusinessEntityDictionary from an XML-String
        /// </summary>
        public static RuntimeBusinessEntityDictionary LoadFromXmlString(string aXmlString, bool aIsCheckXml, TaskLog aLoadTaskLog)
        {
            // Null is the failure result, and it stays null unless deserialization succeeds.
            RuntimeBusinessEntityDictionary myRuntimeBusinessEntityDictionary = null;
            // A private buffered log, so the check below covers only this load and not earlier
            // entries in the caller's log.
            TaskLog myLoadTaskLog = new TaskLog(TaskLog.LogMode.Buffered);

            try
            {
                // Parsed even when validation is off, so malformed XML or a null string throws
                // here and is caught below.
                XDocument myXDocument = XDocument.Parse(aXmlString);

                if (aIsCheckXml)
                {
                    Assembly myAssembly = Assembly.Load("alrorio");
                    // Seven schema resource names in the "alrorio" assembly; this set has the data
                    // dictionary schema where ConfigurationDefinition loads the configuration
                    // schema instead.
                    List<string> myXsds = new List<string>() { 
                        "alrorio.data.xsd.GaldevioDataDictionary.xsd", 
                        "alrorio.data.xsd.GaldevioMessages.xsd",
                        "alrorio.data.xsd.GaldevioRuntime.xsd",
                        "alrorio.data.xsd.GaldevioSobEntities.xsd",
                        "alrorio.data.xsd.GaldevioSobTasks.xsd",
                        "alrorio.data.xsd.GaldevioAction.xsd",
                        "alrorio.data.xsd.GaldevioCoreV3.xsd" }; 
                    
                    XmlSchemaSet myXmlSchemaSet = XsdLoader.GetXmlSchemaSet(myAssembly, myXsds);

                    // Validation reports through the handler instead of throwing, and each
                    // reported event becomes a logged error, which blocks deserialization below.
                    myXDocument.Validate(myXmlSchemaSet, (o, e) =>
                    {
                        myLoadTaskLog.AddTaskError(Localize.AlroRio.UnableToLoadXMLDocument, TaskResult.TaskResultCriticality.Exception, "", e.Message);
                    });
                }

                // Any error, exception or warning in the buffered log skips deserialization and
                // leaves the result null.
                if (!myLoadTaskLog.HasTaskErrorsOrExceptionsOrWarnings())
                {
                    XmlSerializer mySerializer = new XmlSerializer(typeof(RuntimeBusinessEntityDictionary));
                    System.IO.StringReader myStringReader = new System.IO.StringReader(aXmlString);
                    // Reads the original string again. A root that is not
                    // "businessEntityDictionary" in the galdevio namespace makes Deserialize
                    // throw, which is logged and leaves the result null.
                    myRuntimeBusinessEntityDictionary = (RuntimeBusinessEntityDictionary)mySerializer.Deserialize(System.Xml.XmlReader.Create(myStringReader));
                }
            }
            catch (System.Exception myException)
            {
                // Parse, schema and deserialization exceptions are logged rather than rethrown,
                // and the method returns null after any of them.
                myLoadTaskLog.AddTaskException(myException, TaskResult.TaskResultCriticality.Exception, "");
            }

            // Results are copied into the caller's log only when one is given; otherwise a null
            // return is the only sign of failure.
            if (aLoadTaskLog != null)
            {
                aLoadTaskLog.AddTaskResults(myLoadTaskLog);
            }

            return myRuntimeBusinessEntityDictionary;
        }

        #endregion
    }

    /// <summary>
    /// Represents a RuntimeBusinessTaskDictionary
    /// </summary>
    [XmlRoot(
    ElementName = "businessTaskDictionary",
    IsNullable = false,
    Namespace = "http://www.w3.org/2001/galdevio.xsd"
    )]
    [XmlType(
        "RuntimeBusinessTaskDictionary",
        Namespace = "http://www.w3.org/2001/galdevio.xsd"
    )]
    public class RuntimeBusinessTaskDictionary : BusinessTaskDictionary
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RuntimeBusinessTaskDictionary"/> class
        /// </summary>
        public RuntimeBusinessTaskDictionary()
        { 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RuntimeBusinessTaskDictionary"/> class
        /// </summary>
        public RuntimeBusinessTaskDictionary(
            RuntimeDynamicBusinessDictionary aRuntimeDynamicBusinessDictionary, List<string> someBusinessLibraryIds)
        {
            // Same rule as the entity dictionary: a null dictionary leaves the inherited task
            // collection unchanged, and otherwise the collection is replaced by the tasks of the
            // given libraries.
            if (aRuntimeDynamicBusinessDictionary != null)
            {
                myBusinessTasks = aRuntimeDynamicBusinessDictionary.GetBusinessTasks(someBusinessLibraryIds);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RuntimeBusinessTaskDictionary"/> class
        /// </summary>
        public RuntimeBusinessTaskDictionary(RuntimeDynamicBusinessLibrary aRuntimeDynamicBusinessLibrary)
        {
            // Takes the tasks of one library, with no id filter.
            if (aRuntimeDynamicBusinessLibrary != null)
            {
                myBusinessTasks = aRuntimeDynamicBusinessLibrary.GetBusinessTasks();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the RuntimeBusinessTaskDictionary from an XML-String
        /// </summary>
        public static RuntimeBusinessTaskDictionary LoadFromXmlString(string aXmlString, bool aIsCheckXml, TaskLog aLoadTaskLog)
        {
            // Returned as null on any failure, as in
            // RuntimeBusinessEntityDictionary.LoadFromXmlString.
            RuntimeBusinessTaskDictionary myRuntimeBusinessTaskDictionary = null;
            TaskLog myLoadTaskLog = new TaskLog(TaskLog.LogMode.Buffered);

            try
            {
                XDocument myXDocument = XDocument.Parse(aXmlString);

                if (aIsCheckXml)
                {
                    Assembly myAssembly = Assembly.Load("alrorio");
                    // Same seven schema resources as the entity dictionary loader, so both
                    // validate against the same schemas.
                    List<string> myXsds = new List<string>() { 
                        "alrorio.data.xsd.GaldevioDataDictionary.xsd", 
                        "alrorio.data.xsd.GaldevioMessages.xsd",
                        "alrorio.data.xsd.GaldevioRuntime.xsd",
                        "alrorio.data.xsd.GaldevioSobEntities.xsd",
                        "alrorio.data.xsd.GaldevioSobTasks.xsd",
                        "alrorio.data.xsd.GaldevioAction.xsd",
                        "alrorio.data.xsd.GaldevioCoreV3.xsd" }; 
                    
                    XmlSchemaSet myXmlSchemaSet = XsdLoader.GetXmlSchemaSet(myAssembly, myXsds);

                    // Every event the handler receives is logged as an error, so any of them stops
                    // deserialization.
                    myXDocument.Validate(myXmlSchemaSet, (o, e) =>
                    {
                        myLoadTaskLog.AddTaskError(Localize.AlroRio.UnableToLoadXMLDocument, TaskResult.TaskResultCriticality.Exception, "", e.Message);
                    });
                }

                if (!myLoadTaskLog.HasTaskErrorsOrExceptionsOrWarnings())
                {
                    XmlSerializer mySerializer = new XmlSerializer(typeof(RuntimeBusinessTaskDictionary));
                    System.IO.StringReader myStringReader = new System.IO.StringReader(aXmlString);
                    // The root must be "businessTaskDictionary" in the galdevio namespace, or
                    // Deserialize throws and the result stays null.
                    myRuntimeBusinessTaskDictionary = (RuntimeBusinessTaskDictionary)mySerializer.Deserialize(System.Xml.XmlReader.Create(myStringReader));
                }
            }
            catch (System.Exception myException)
            {
                // Exceptions end here and are logged; the method returns null rather than
                // throwing.
                myLoadTaskLog.AddTaskException(myException, TaskResult.TaskResultCriticality.Exception, "");
            }

            if (aLoadTaskLog != null)
            {
                // Copies this load's results into the caller's log, which may already hold other
                // entries.
                aLoadTaskLog.AddTaskResults(myLoadTaskLog);
            }

            // Null means the load failed; the details are in aLoadTaskLog when one was passed.
            return myRuntimeBusinessTaskDictionary;
        }

        #endregion
    }

    #endregion
}
