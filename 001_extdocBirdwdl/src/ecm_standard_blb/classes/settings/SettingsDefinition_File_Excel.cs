using System.Xml.Serialization;
using draretra.data.settings;
using draretra.system.tracking;

namespace ecm_standard_blb.classes.settings
{
    /// <summary>
    /// How an Excel workbook (.xlsx) is read and written: the sheet of the table and whether its
    /// first row holds the field names.
    /// </summary>
    [XmlRoot("settingsDefinition_File_Excel", Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    [XmlType(Namespace = "http://www.w3.org/2001/galdevio.xsd")]
    public class SettingsDefinition_File_Excel : SettingsDefinition
    {
        #region Properties
        /// <summary>Gets or sets the name of the sheet ("" for the first sheet).</summary>
        [XmlAttribute("sheetName")]
        public string SheetName { get; set; } = "";

        /// <summary>Gets or sets whether the first row holds the field names.</summary>
        [XmlAttribute("hasHeaderLine")]
        public bool HasHeaderLine { get; set; } = true;
        #endregion

        #region Methods
        /// <summary>Checks the settings: a sheet name Excel accepts (at most 31 characters, none of : \ / ? * [ ]).</summary>
        public override TaskLog CheckValidity()
        {
            TaskLog lTaskLog = new TaskLog();
            string lSheetName = SheetName ?? "";
            if (lSheetName.Length > 31 || lSheetName.IndexOfAny(new[] { ':', '\\', '/', '?', '*', '[', ']' }) >= 0)
            {
                lTaskLog.AddTaskError("The sheet name is not valid.", TaskResult.TaskResultCriticality.Error, "SettingsDefinition_File_Excel", lSheetName);
            }
            return lTaskLog;
        }
        #endregion
    }
}
