using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using draretra.data.configuration;
using draretra.data.objects;
using draretra.system.tracking;

namespace draretra.data.repository
{
    /// <summary>
    /// A file, or a folder with a file-name filter, with the configuration its information is
    /// read or written with and a statement of its properties.
    /// </summary>
    [XmlRoot("repositoryFile", Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class RepositoryFile
    {
        #region Properties
        /// <summary>Gets or sets the path of the file or the folder.</summary>
        [XmlAttribute("path")]
        public string Path { get; set; } = "";

        /// <summary>Gets or sets the file-name filter of a folder.</summary>
        [XmlAttribute("filter")]
        public string Filter { get; set; } = "";

        /// <summary>Gets or sets the configuration of the file's information.</summary>
        [XmlElement("configuration")]
        public InformationConfigurationStatement Configuration { get; set; } = new InformationConfigurationStatement();

        /// <summary>Gets or sets the properties of the file.</summary>
        [XmlElement("propertyStatement")]
        public ObjectDetail PropertyStatement { get; set; }
        #endregion

        #region Methods
        /// <summary>Writes the file entry as XML.</summary>
        public string ToXml()
        {
            XmlSerializer lSerializer = new XmlSerializer(typeof(RepositoryFile));
            using (StringWriter lWriter = new StringWriter())
            {
                lSerializer.Serialize(lWriter, this);
                return lWriter.ToString();
            }
        }

        /// <summary>Reads an entry written by <see cref="ToXml"/>; a text that does not parse gives null.</summary>
        public static RepositoryFile LoadFromXmlString(string aXml)
        {
            if (string.IsNullOrEmpty(aXml))
            {
                return null;
            }
            try
            {
                XmlSerializer lSerializer = new XmlSerializer(typeof(RepositoryFile));
                using (StringReader lReader = new StringReader(aXml))
                {
                    return (RepositoryFile)lSerializer.Deserialize(lReader);
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the file of the entry: for a folder, an entry for its first file (by name) that
        /// matches the filter, with the same configuration and properties; otherwise this entry.
        /// </summary>
        public RepositoryFile GetFirstRepositoryFile()
        {
            if (string.IsNullOrEmpty(Path) || !Directory.Exists(Path))
            {
                return this;
            }
            string lFilter = string.IsNullOrEmpty(Filter) ? "*.*" : Filter;
            string lFirstFilePath = Directory.GetFiles(Path, lFilter).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).FirstOrDefault();
            if (lFirstFilePath == null)
            {
                return this;
            }
            return new RepositoryFile { Path = lFirstFilePath, Configuration = Configuration, PropertyStatement = PropertyStatement };
        }

        /// <summary>Tells whether the entry's path is an existing file.</summary>
        public bool IsExisting()
        {
            return !string.IsNullOrEmpty(Path) && File.Exists(Path);
        }

        /// <summary>
        /// Checks that the file exists and that its configuration names a format with valid
        /// settings; each failure is an error of the returned log.
        /// </summary>
        public TaskLog Check()
        {
            TaskLog lTaskLog = new TaskLog();
            if (!IsExisting())
            {
                lTaskLog.AddTaskError("The file does not exist.", TaskResult.TaskResultCriticality.Error, "RepositoryFile.Check", Path ?? "");
            }
            if (Configuration == null || string.IsNullOrEmpty(Configuration.InformationFormatId))
            {
                lTaskLog.AddTaskError("The file has no format.", TaskResult.TaskResultCriticality.Error, "RepositoryFile.Check", Path ?? "");
            }
            else if (Configuration.SettingsDefinitionObject == null)
            {
                lTaskLog.AddTaskError("The file has no format settings.", TaskResult.TaskResultCriticality.Error, "RepositoryFile.Check", Path ?? "");
            }
            else
            {
                lTaskLog.AddTaskResults(Configuration.SettingsDefinitionObject.CheckValidity());
            }
            return lTaskLog;
        }
        #endregion
    }
}
