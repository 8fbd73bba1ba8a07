using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using draretra.data;
using draretra.data.configuration;
using draretra.data.information;
using draretra.data.objects;
using draretra.data.templates;
using draretra.system.tracking;
using ecm_standard_blb.classes.templates;

namespace ext_docBird_wdl.model
{
    /// <summary>
    /// A docBird project: its option profiles, table templates and mappings, saved to and
    /// loaded from an XML project file.
    /// </summary>
    [XmlRoot("docBirdProject", Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlInclude(typeof(TemplateDefinition_Text_Table))]
    public class DocBirdProject
    {
        #region Enums
        /// <summary>
        /// The program a project is made for.
        /// </summary>
        public enum DocBirdProjectKind
        {
            Extractor = 0
        }
        #endregion

        #region Properties
        /// <summary>Gets or sets the unique id.</summary>
        [XmlAttribute("uniqueId")]
        public string UniqueId { get; set; } = Guid.NewGuid().ToString();

        /// <summary>Gets or sets the name.</summary>
        [XmlAttribute("name")]
        public string Name { get; set; } = "";

        /// <summary>Gets or sets the id of the profile in use ("" for none).</summary>
        [XmlAttribute("currentOptionProfileId")]
        public string CurrentOptionProfileId { get; set; } = "";

        /// <summary>Gets or sets the option profiles.</summary>
        [XmlElement("optionProfile")]
        public List<DocBirdProjectOptionProfile> OptionProfiles { get; set; } = new List<DocBirdProjectOptionProfile>();

        /// <summary>Gets or sets the templates (table templates).</summary>
        [XmlElement("template")]
        public List<TemplateDefinition> Templates { get; set; } = new List<TemplateDefinition>();

        /// <summary>Gets or sets the mappings.</summary>
        [XmlElement("mapping")]
        public List<TemplateDefinition_DataMapping_Table> Mappings { get; set; } = new List<TemplateDefinition_DataMapping_Table>();

        /// <summary>Gets whether the project changed since it was loaded or saved.</summary>
        [XmlIgnore]
        public bool IsUpdated { get; private set; }
        #endregion

        #region Methods
        /// <summary>
        /// Adds a profile ready to edit: an input (no carrier yet) and an output folder, each with
        /// a configuration without format or template.
        /// </summary>
        public DocBirdProjectOptionProfile AddOptionProfile()
        {
            DocBirdProjectOptionProfile lOptionProfile = new DocBirdProjectOptionProfile
            {
                Id = Guid.NewGuid().ToString(),
                Name = "Profile " + (OptionProfiles.Count + 1),
                Input = NewLocation("Input", InformationCarrier.None),
                Output = NewLocation("Output", InformationCarrier.Folder)
            };
            OptionProfiles.Add(lOptionProfile);
            return lOptionProfile;
        }

        /// <summary>Gets the profile of an id, or null.</summary>
        public DocBirdProjectOptionProfile GetOptionProfileWithId(string aId)
        {
            return OptionProfiles.FirstOrDefault(p => p.Id == aId);
        }

        /// <summary>Gets the table template of an id, or null.</summary>
        public TemplateDefinition_Text_Table GetTemplateWithId(string aId)
        {
            return Templates.OfType<TemplateDefinition_Text_Table>().FirstOrDefault(t => t.Id == aId);
        }

        /// <summary>Gets the mapping of an id, or null.</summary>
        public TemplateDefinition_DataMapping_Table GetMappingWithId(string aId)
        {
            return Mappings.FirstOrDefault(m => m.Id == aId);
        }

        /// <summary>Gets a new mapping id.</summary>
        public string GenerateMappingId()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Numbers the mappings by their place in the list, and gives a new id to a mapping whose
        /// id is empty or taken by an earlier one (as a duplicated mapping's is).
        /// </summary>
        public void UpdateTaskIndexes()
        {
            HashSet<string> lIds = new HashSet<string>();
            for (int i = 0; i < Mappings.Count; i++)
            {
                Mappings[i].Index = i;
                if (string.IsNullOrEmpty(Mappings[i].Id) || !lIds.Add(Mappings[i].Id))
                {
                    Mappings[i].Id = GenerateMappingId();
                    lIds.Add(Mappings[i].Id);
                }
            }
        }

        /// <summary>
        /// Brings every mapping in line with its templates: the statement follows the output
        /// template's fields, and a "#Column#" script reading no field of the input template is
        /// dropped.
        /// </summary>
        public void Repair()
        {
            foreach (TemplateDefinition_DataMapping_Table tMapping in Mappings)
            {
                TemplateDefinition_Text_Table lOutputTemplate = GetTemplateWithId(tMapping.OutputTemplateId);
                if (lOutputTemplate != null || tMapping.MappingStatement == null)
                {
                    tMapping.UpdateOutputTemplate(lOutputTemplate);
                }
                TemplateDefinition_Text_Table lInputTemplate = tMapping.InputTemplateIds.Count > 0 ? GetTemplateWithId(tMapping.InputTemplateIds[0]) : null;
                foreach (ObjectAttribute tAttribute in tMapping.MappingStatement.Attributes)
                {
                    string lColumn = tAttribute.InputExpression;
                    if (lColumn != "" && (lInputTemplate == null || !lInputTemplate.DataFields.Any(f => string.Equals(f.Name, lColumn, StringComparison.OrdinalIgnoreCase))))
                    {
                        tAttribute.Script = "";
                    }
                }
            }
        }

        /// <summary>
        /// Renames a field of a template, and with it the output fields and "#Column#" scripts of
        /// the mappings that use the template.
        /// </summary>
        public void UpdateFieldName(TemplateDefinition_Text_Table aTemplate, string aOldName, string aNewName)
        {
            if (aTemplate == null || string.IsNullOrEmpty(aOldName) || string.IsNullOrEmpty(aNewName) || aOldName == aNewName)
            {
                return;
            }
            foreach (ObjectAttribute tField in aTemplate.DataFields.Where(f => f.Name == aOldName))
            {
                tField.Name = aNewName;
            }
            foreach (TemplateDefinition_DataMapping_Table tMapping in Mappings.Where(m => m.MappingStatement != null))
            {
                foreach (ObjectAttribute tAttribute in tMapping.MappingStatement.Attributes)
                {
                    if (tMapping.OutputTemplateId == aTemplate.Id && tAttribute.Name == aOldName)
                    {
                        tAttribute.Name = aNewName;
                    }
                    if (tMapping.InputTemplateIds.Contains(aTemplate.Id) && tAttribute.InputExpression == aOldName)
                    {
                        tAttribute.Script = "#" + aNewName + "#";
                    }
                }
            }
        }

        /// <summary>Marks the project as changed.</summary>
        public void DeclareUpdate()
        {
            IsUpdated = true;
        }

        /// <summary>
        /// Saves the project to an XML file; the profiles' loaded settings are first stored in
        /// their references. Failures are exceptions of the returned log.
        /// </summary>
        public TaskLog Save(string aFilePath)
        {
            TaskLog lTaskLog = new TaskLog();
            try
            {
                foreach (DocBirdProjectOptionProfile tOptionProfile in OptionProfiles)
                {
                    StoreSettings(tOptionProfile.Input);
                    StoreSettings(tOptionProfile.Output);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(aFilePath)));
                using (StreamWriter lWriter = new StreamWriter(aFilePath))
                {
                    new XmlSerializer(typeof(DocBirdProject)).Serialize(lWriter, this);
                }
                IsUpdated = false;
            }
            catch (Exception lException)
            {
                lTaskLog.AddTaskException(lException, TaskResult.TaskResultCriticality.Error, "DocBirdProject.Save", aFilePath);
            }
            return lTaskLog;
        }

        /// <summary>
        /// Loads a project saved by <see cref="Save"/>; a missing or broken file gives null and an
        /// exception in the log.
        /// </summary>
        public static DocBirdProject Load(string aFilePath, TaskLog aTaskLog)
        {
            try
            {
                using (StreamReader lReader = new StreamReader(aFilePath))
                {
                    return (DocBirdProject)new XmlSerializer(typeof(DocBirdProject)).Deserialize(lReader);
                }
            }
            catch (Exception lException)
            {
                if (aTaskLog != null)
                {
                    aTaskLog.AddTaskException(lException, TaskResult.TaskResultCriticality.Error, "DocBirdProject.Load", aFilePath);
                }
                return null;
            }
        }

        /// <summary>
        /// Opens the project of a file; when there is none, creates it there with one option
        /// profile. An unreadable file gives a new project, not saved over it, and the error in
        /// the log.
        /// </summary>
        public static DocBirdProject LoadOrCreate(string aFilePath, TaskLog aTaskLog)
        {
            DocBirdProject lProject = File.Exists(aFilePath) ? Load(aFilePath, aTaskLog) : null;
            if (lProject == null)
            {
                lProject = new DocBirdProject { Name = Path.GetFileNameWithoutExtension(aFilePath) };
                lProject.AddOptionProfile();
                if (!File.Exists(aFilePath))
                {
                    aTaskLog.AddTaskResults(lProject.Save(aFilePath));
                }
            }
            return lProject;
        }

        // An input or output of a new profile.
        private static ObjectAttribute NewLocation(string aName, InformationCarrier aInformationCarrier)
        {
            return new ObjectAttribute(aName, ObjectAttributeValueType.Information)
            {
                InformationCarrier = aInformationCarrier,
                Configuration = new InformationConfigurationStatement { InformationFormatId = "" }
            };
        }

        // The loaded settings are not written with the configuration: their reference carries them.
        private static void StoreSettings(ObjectAttribute aLocation)
        {
            if (aLocation == null || aLocation.Configuration == null || aLocation.Configuration.SettingsDefinitionObject == null)
            {
                return;
            }
            aLocation.Configuration.SettingsDefinitionReference = new InformationReference
            {
                DataSourceKind = DataSourceKind.DocumentFile,
                DataString = aLocation.Configuration.SettingsDefinitionObject.ToXml()
            };
        }
        #endregion
    }
}
