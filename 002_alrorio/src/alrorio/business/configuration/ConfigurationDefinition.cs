/*
 * Holds a list of configuration statements that XmlSerializer maps to and from a
 * "config.definition" document, and answers queries over that list. Each query method walks the
 * whole list in order and filters on target id, kind and group id, where a null id or kind
 * argument matches any value. Group ids are folded to upper case, so ids that differ only in case
 * count once. LoadFromXmlString parses the string and can validate it against schemas; it
 * deserializes only if its buffered log stayed clean, then copies that log into the caller's log.
 * SaveXml and ToXml serialize the instance back to a file or a string.
 */
#region Using Directives

using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using alrorio;
using alrorio.business.objects;

#endregion

namespace alrorio.business.configuration
{

    #region Classes

    /// <summary>
    /// Represents a configuration definition
    /// </summary>
	[XmlRoot(
		ElementName = "config.definition",
		IsNullable = false,
		Namespace = "http://www.w3.org/2001/galdevio.xsd"
	),
	XmlTypeAttribute(
		"ConfigurationDefinition",
		Namespace = "http://www.w3.org/2001/galdevio.xsd"
	)]
    [global::System.SerializableAttribute()]
	public class ConfigurationDefinition
	{
        #region Fields

        /// <summary>
        /// Backing list for the serialized property; it starts empty so the query methods can run
        /// on a definition built with the default constructor.
        /// </summary>
        private List<draretra.data.configuration.InformationConfigurationStatement> myInformationConfigurationStatements = new List<draretra.data.configuration.InformationConfigurationStatement>();

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
		public ConfigurationDefinition()
        {
        }

        /// <summary>
        /// Constructor with initialized properties
        /// </summary>
        public ConfigurationDefinition(
            List<draretra.data.configuration.InformationConfigurationStatement> someInformationConfigurationStatements)
        {
            // Keeps the caller's list itself, not a copy, so later changes to it show up here; a
            // null list makes the query methods throw when they enumerate it.
            myInformationConfigurationStatements = someInformationConfigurationStatements;
        }

        #endregion

        #region Serialized Properties

		/// <summary>
		/// InformationConfigurationStatement
		/// </summary>
		[XmlArray("info.config")]
		[XmlArrayItem("add.config")]
		public List<draretra.data.configuration.InformationConfigurationStatement> InformationConfigurationStatements
		{
			get { return myInformationConfigurationStatements; }
            set { myInformationConfigurationStatements = value; }
		}

		#endregion

        #region Public Methods

        /// <summary>
        /// Gets the dictinct target group ids
        /// </summary>
        public List<string> GetDictinctTargetGroupIds(string aTargetKind)
        {
			// The result keeps first-seen order, and each id is stored upper-cased, so "abc" and
			// "ABC" yield one entry "ABC".
			List<string> myTargetGroupIds = new List<string>();

            foreach (draretra.data.configuration.InformationConfigurationStatement myInformationConfigurationStatement in myInformationConfigurationStatements)
            {
                // Statements without a group id are skipped, and kind is compared with ==
                // (case-sensitive), with a null aTargetKind letting every kind through. Example:
                // group ids "a", "A", "b" on matching kinds give ["A", "B"].
                if (myInformationConfigurationStatement.TargetGroupId != null && 
                    !myTargetGroupIds.Contains(myInformationConfigurationStatement.TargetGroupId.ToUpper()) &&
                    (aTargetKind == null || myInformationConfigurationStatement.TargetKind == aTargetKind))
                {
                    myTargetGroupIds.Add(myInformationConfigurationStatement.TargetGroupId.ToUpper());
                }
            }

			return myTargetGroupIds;
        }

        /// <summary>
        /// Gets the business object codes of the distinct target groups
        /// </summary>
        public List<BusinessObjectCode> GetTargetGroupBusinessObjectCodes(string aTargetKind)
        {
			// Returns one BusinessObjectCode per distinct upper-cased group id, in first-seen
			// order.
			List<BusinessObjectCode> myBusinessObjectCodes = new List<BusinessObjectCode>();
			List<string> myTargetGroupIds = new List<string>(); // Only for unique addings

            foreach (draretra.data.configuration.InformationConfigurationStatement myInformationConfigurationStatement in myInformationConfigurationStatements)
            {
                // Same filter as GetDictinctTargetGroupIds, so for a given kind both methods list
                // the same groups in the same order.
                if (myInformationConfigurationStatement.TargetGroupId != null && 
                    !myTargetGroupIds.Contains(myInformationConfigurationStatement.TargetGroupId.ToUpper()) &&
                    (aTargetKind == null || myInformationConfigurationStatement.TargetKind == aTargetKind))
                {
                    myTargetGroupIds.Add(myInformationConfigurationStatement.TargetGroupId.ToUpper());
                    BusinessObjectCode myBusinessObjectCode = new BusinessObjectCode();
                    myBusinessObjectCode.Code = myInformationConfigurationStatement.TargetGroupId.ToUpper();
                    // The title comes from the first matching statement of that group; titles on
                    // later statements with the same group id, in any case, are ignored.
                    myBusinessObjectCode.Title = myInformationConfigurationStatement.TargetGroupTitle;
                    myBusinessObjectCodes.Add(myBusinessObjectCode);
                }
            }

			return myBusinessObjectCodes;
        }

        /// <summary>
        /// Gets the configuration statements matching the target id and kind
        /// </summary>
        public List<draretra.data.configuration.InformationConfigurationStatement> GetConfigurationStatements(string aTargetId, string aTargetKind)
        {
            // A new list is returned, but it holds the same statement objects as the definition,
            // so changing them changes the definition.
            List<draretra.data.configuration.InformationConfigurationStatement> myInformationConfigurationStatements = new List<draretra.data.configuration.InformationConfigurationStatement>();

            foreach (draretra.data.configuration.InformationConfigurationStatement myInformationConfigurationStatement in this.myInformationConfigurationStatements)
            {
                // Both comparisons are exact and case-sensitive, and null for either argument
                // means any value, so GetConfigurationStatements(null, null) returns every
                // statement.
                if ((aTargetId == null || myInformationConfigurationStatement.TargetId == aTargetId) &&
                    (aTargetKind == null || myInformationConfigurationStatement.TargetKind == aTargetKind))
                {
                    myInformationConfigurationStatements.Add(myInformationConfigurationStatement);
                }
            }

            return myInformationConfigurationStatements;
        }

        /// <summary>
        /// Gets the configuration statements matching the target id, kind and group id
        /// </summary>
        public List<draretra.data.configuration.InformationConfigurationStatement> GetConfigurationStatements(string aTargetId, string aTargetKind, string aTargetGroupId)
        {
            List<draretra.data.configuration.InformationConfigurationStatement> myInformationConfigurationStatements = new List<draretra.data.configuration.InformationConfigurationStatement>();

            foreach (draretra.data.configuration.InformationConfigurationStatement myInformationConfigurationStatement in this.myInformationConfigurationStatements)
            {
                // Unlike id and kind, the group id is always compared, without case as the
                // distinct group ids are listed. A null group id matches only statements whose
                // group id is null, and "abc" matches "ABC".
                if ((aTargetId == null || myInformationConfigurationStatement.TargetId == aTargetId) &&
                    (aTargetKind == null || myInformationConfigurationStatement.TargetKind == aTargetKind) &&
                    string.Equals(myInformationConfigurationStatement.TargetGroupId, aTargetGroupId, System.StringComparison.OrdinalIgnoreCase))
                {
                    myInformationConfigurationStatements.Add(myInformationConfigurationStatement);
                }
            }

            return myInformationConfigurationStatements;
        }

		/// <summary>
        /// Loads the ConfigurationDefinition from an XML string
		/// </summary>
        public static ConfigurationDefinition LoadFromXmlString(string aXmlString, bool aIsCheckXml, draretra.system.tracking.TaskLog aLoadTaskLog)
		{
            // Starts as an empty definition, so any failure returns an object with no statements
            // rather than null.
            ConfigurationDefinition myConfigurationDefinition = new ConfigurationDefinition();
            // Problems collect in this private buffered log first, so the checks below look only
            // at this load and not at entries already in the caller's log.
            draretra.system.tracking.TaskLog myLoadTaskLog = new draretra.system.tracking.TaskLog(draretra.system.tracking.TaskLog.LogMode.Buffered);

            try
            {
                // Parsing happens even when validation is off, so malformed XML or a null string
                // throws here and is logged by the catch.
                XDocument myXDocument = XDocument.Parse(aXmlString);

                if (aIsCheckXml)
                {
                    // Validates against a schema set built from seven named schema resources of
                    // the "alrorio" assembly; each event the handler receives, whatever its
                    // severity, is logged as an error rather than thrown.
                    myXDocument.Validate(draretra.data.serialization.XsdLoader.GetXmlSchemaSet(System.Reflection.Assembly.Load("alrorio"), new List<string>() { "alrorio.data.xsd.GaldevioCoreV3.xsd", "alrorio.data.xsd.GaldevioMessages.xsd", "alrorio.data.xsd.GaldevioRuntime.xsd", "alrorio.data.xsd.GaldevioSobEntities.xsd", "alrorio.data.xsd.GaldevioSobTasks.xsd", "alrorio.data.xsd.GaldevioAction.xsd", "alrorio.data.xsd.GaldevioConfiguration.xsd" }), (o, e) =>
                    {
                        myLoadTaskLog.AddTaskError(Localize.AlroRio.UnableToLoadXMLDocument, draretra.system.tracking.TaskResult.TaskResultCriticality.Exception, "", e.Message);
                    });
                }

                // Deserialization runs only if the buffered log holds no errors, exceptions or
                // warnings, and any message from the validation handler counts.
                if (!myLoadTaskLog.HasTaskErrorsOrExceptionsOrWarnings())
                {
                    XmlSerializer mySerializer = new XmlSerializer(typeof(ConfigurationDefinition));
                    System.IO.StringReader myStringReader = new System.IO.StringReader(aXmlString);
                    // The serializer reads the original string again, not the validated XDocument.
                    // A root other than "config.definition" in the galdevio namespace makes it
                    // throw, and that is logged.
                    myConfigurationDefinition = (ConfigurationDefinition)mySerializer.Deserialize(System.Xml.XmlReader.Create(myStringReader));
                }
            }
            catch (System.Exception myException)
            {
                // Parse, schema loading and deserialization exceptions all end here; the method
                // does not rethrow them and returns the empty definition instead.
                myLoadTaskLog.AddTaskException(myException, draretra.system.tracking.TaskResult.TaskResultCriticality.Exception, "");
            }

            // The caller's log is optional; with null, the outcome of the load can only be judged
            // from the returned object.
            if (aLoadTaskLog != null)
            {
                aLoadTaskLog.AddTaskResults(myLoadTaskLog);
            }

            return myConfigurationDefinition;
		}

        /// <summary>
        /// Saves the XML document
        /// </summary>
        public bool SaveXml(string aFilePath)
        {
            // Stays false for an empty path or any failure, and no exception leaves this method.
            bool myIsSaved = false;
            System.IO.StreamWriter myStreamWriter = null;

            try
            {
                // A null path passes this test, then fails inside the try, and the method returns
                // false.
                if (aFilePath != "")
                {
                    // A bare file name has no directory part and is saved in the current directory.
                    if (System.IO.Path.GetDirectoryName(aFilePath) != "" && !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(aFilePath)))
                    {
                        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(aFilePath));
                    }

                    XmlSerializer myXmlSerializer = new XmlSerializer(this.GetType());
                    myStreamWriter = new System.IO.StreamWriter(aFilePath);
                    myXmlSerializer.Serialize(myStreamWriter, this);
                    myIsSaved = true;
                }
            }
            catch
            {
                // Failures in directory creation, file access or serialization are swallowed here;
                // by then a file may already have been created or partly written.
                myIsSaved = false;
            }
            finally
            {
                // Closing in finally releases the file on success and on failure; the writer is
                // still null if the failure came before it was opened.
                if (myStreamWriter != null)
                {
                    myStreamWriter.Close();
                }
            }

            return myIsSaved;
        }

        /// <summary>
        /// Returns the XML string representation of this configuration definition
        /// </summary>
        public string ToXml()
        {
            string myXmlString = "";
            System.IO.StringWriter myStringWriter = null;

            try
            {
                XmlSerializer myXmlSerializer = new XmlSerializer(this.GetType());
                myStringWriter = new System.IO.StringWriter();
                myXmlSerializer.Serialize(myStringWriter, this);
                // A StringWriter reports UTF-16 encoding, so the XML declaration in the returned
                // string names utf-16, whatever encoding the string is later saved in.
                myXmlString = myStringWriter.ToString();
            }
            catch
            {
            }
            finally
            {
                if (myStringWriter != null)
                {
                    myStringWriter.Close();
                }
            }

            // Returns the empty string if serialization failed, since the catch above discards the
            // exception.
            return myXmlString;
        }

        #endregion
    }

    #endregion
}
