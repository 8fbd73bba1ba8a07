using System.Xml.Serialization;
using draretra.data.@global;
using draretra.data.information;
using draretra.data.settings;
using draretra.data.templates;

namespace draretra.data.configuration
{
    /// <summary>
    /// Ties a target to the business entity and format of its information, with references to
    /// the settings and the template used to read or write it. The loaded settings and template
    /// objects are not written: the references carry them.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class InformationConfigurationStatement
    {
        #region Properties
        /// <summary>Gets or sets the id of the target.</summary>
        [XmlAttribute("targetId")]
        public string TargetId { get; set; }

        /// <summary>Gets or sets the kind of the target.</summary>
        [XmlAttribute("targetKind")]
        public string TargetKind { get; set; }

        /// <summary>Gets or sets the id of the target's group.</summary>
        [XmlAttribute("targetGroupId")]
        public string TargetGroupId { get; set; }

        /// <summary>Gets or sets the title of the target's group.</summary>
        [XmlElement("targetGroupTitle")]
        public GlobalObjectAttribute TargetGroupTitle { get; set; }

        /// <summary>Gets or sets the id of the business entity of the information.</summary>
        [XmlAttribute("informationBusinessEntityId")]
        public string InformationBusinessEntityId { get; set; }

        /// <summary>Gets or sets the id of the format of the information.</summary>
        [XmlAttribute("informationFormatId")]
        public string InformationFormatId { get; set; }

        /// <summary>Gets or sets the reference of the settings; null when there are none.</summary>
        [XmlElement("settingsDefinitionReference")]
        public InformationReference SettingsDefinitionReference { get; set; }

        /// <summary>Gets or sets the reference of the template.</summary>
        [XmlElement("templateDefinitionReference")]
        public InformationReference TemplateDefinitionReference { get; set; } = new InformationReference();

        /// <summary>Gets or sets the loaded settings.</summary>
        [XmlIgnore]
        public SettingsDefinition SettingsDefinitionObject { get; set; }

        /// <summary>Gets or sets the loaded template.</summary>
        [XmlIgnore]
        public TemplateDefinition TemplateDefinitionObject { get; set; }
        #endregion
    }
}
