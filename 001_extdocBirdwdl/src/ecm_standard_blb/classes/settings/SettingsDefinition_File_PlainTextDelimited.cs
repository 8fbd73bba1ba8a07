using System;
using System.Text;
using System.Xml.Serialization;
using draretra.data.settings;
using draretra.system.tracking;

namespace ecm_standard_blb.classes.settings
{
    /// <summary>
    /// How a delimited text file is read and written: the field delimiter, the text qualifier
    /// that quotes a field, whether the first line holds the field names, and the encoding.
    /// </summary>
    [XmlRoot("settingsDefinition_File_PlainTextDelimited", Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class SettingsDefinition_File_PlainTextDelimited : SettingsDefinition
    {
        #region Properties
        /// <summary>Gets or sets the field delimiter (one character).</summary>
        [XmlAttribute("delimiter")]
        public string Delimiter { get; set; } = ";";

        /// <summary>Gets or sets the text qualifier (one character, or "" for none).</summary>
        [XmlAttribute("textQualifier")]
        public string TextQualifier { get; set; } = "\"";

        /// <summary>Gets or sets whether the first line holds the field names.</summary>
        [XmlAttribute("hasHeaderLine")]
        public bool HasHeaderLine { get; set; } = true;

        /// <summary>Gets or sets the name of the encoding (for instance "utf-8").</summary>
        [XmlAttribute("encodingName")]
        public string EncodingName { get; set; } = "utf-8";
        #endregion

        #region Methods
        /// <summary>
        /// Checks the settings: one-character delimiter, a qualifier of at most one character
        /// other than the delimiter, a known encoding.
        /// </summary>
        public override TaskLog CheckValidity()
        {
            TaskLog lTaskLog = new TaskLog();
            if (Delimiter == null || Delimiter.Length != 1)
            {
                lTaskLog.AddTaskError("The delimiter must be one character.", TaskResult.TaskResultCriticality.Error, "SettingsDefinition_File_PlainTextDelimited", Delimiter ?? "");
            }
            if (TextQualifier != null && (TextQualifier.Length > 1 || (TextQualifier.Length == 1 && TextQualifier == Delimiter)))
            {
                lTaskLog.AddTaskError("The text qualifier must be one character other than the delimiter.", TaskResult.TaskResultCriticality.Error, "SettingsDefinition_File_PlainTextDelimited", TextQualifier);
            }
            if (GetEncoding() == null)
            {
                lTaskLog.AddTaskError("The encoding is unknown.", TaskResult.TaskResultCriticality.Error, "SettingsDefinition_File_PlainTextDelimited", EncodingName ?? "");
            }
            return lTaskLog;
        }

        /// <summary>Gets the encoding of the settings, or null when its name is unknown.</summary>
        public Encoding GetEncoding()
        {
            try
            {
                return Encoding.GetEncoding(EncodingName ?? "");
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
        #endregion
    }
}
