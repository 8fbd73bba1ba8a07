using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using alrorio.database;
using ClosedXML.Excel;
using draretra.data.configuration;
using draretra.data.repository;
using draretra.data.settings;
using draretra.system.tracking;
using ecm_standard_blb.classes.settings;
using ecm_standard_blb.classes.templates;

namespace ecm_standard_blb.classes.documents.handlers
{
    /// <summary>
    /// Reads and writes table documents: delimited text files and Excel workbooks (.xlsx),
    /// recognises their settings and reads their field names.
    /// </summary>
    public static class TableDocumentHandler
    {
        #region Fields
        /// <summary>The business entity of table documents.</summary>
        public const string BUSINESS_ENTITY_DATASET = "document_dataset";

        /// <summary>The format of delimited text tables.</summary>
        public const string FORMAT_TXT_TABLE = "document_txt_table";

        /// <summary>The format of Excel tables.</summary>
        public const string FORMAT_EXCEL_TABLE = "document_csv_table";

        private const string SOURCE = "TableDocumentHandler";
        private static readonly char[] DELIMITERS = { ';', ',', '\t', '|' };
        #endregion

        #region Methods
        /// <summary>
        /// Recognises the file as an Excel workbook (.xlsx, .xlsm) or a delimited text file (its
        /// encoding, delimiter among ; , tab |, qualifier and header line) and sets the entity,
        /// format and settings of its configuration; a file that is neither gets the format ""
        /// and no settings, with an error in the log. Gives the settings found.
        /// </summary>
        public static SettingsDefinition DetectSettingsDefinition_TextTable(RepositoryFile aFile, DbConnectionManager aDbConnectionManager, ref TaskLog aTaskLog)
        {
            if (aTaskLog == null)
            {
                aTaskLog = new TaskLog();
            }
            if (aFile.Configuration == null)
            {
                aFile.Configuration = new InformationConfigurationStatement();
            }
            aFile.Configuration.InformationBusinessEntityId = BUSINESS_ENTITY_DATASET;
            aFile.Configuration.InformationFormatId = "";
            aFile.Configuration.SettingsDefinitionObject = null;
            if (!aFile.IsExisting())
            {
                aTaskLog.AddTaskError("The file does not exist.", TaskResult.TaskResultCriticality.Error, SOURCE, aFile.Path ?? "");
                return null;
            }
            try
            {
                string lExtension = Path.GetExtension(aFile.Path).ToLowerInvariant();
                if (lExtension == ".xlsx" || lExtension == ".xlsm")
                {
                    SettingsDefinition_File_Excel lExcel = new SettingsDefinition_File_Excel();
                    using (XLWorkbook lWorkbook = new XLWorkbook(aFile.Path))
                    {
                        lExcel.SheetName = lWorkbook.Worksheets.First().Name;
                    }
                    List<string[]> lSheetRows = ReadRows(aFile.Path, lExcel);
                    lExcel.HasHeaderLine = lSheetRows.Count > 0 && IsHeader(lSheetRows[0]);
                    aFile.Configuration.InformationFormatId = FORMAT_EXCEL_TABLE;
                    aFile.Configuration.SettingsDefinitionObject = lExcel;
                    return lExcel;
                }
                byte[] lBytes = File.ReadAllBytes(aFile.Path);
                string lEncodingName = DetectEncodingName(lBytes);
                string lText = File.ReadAllText(aFile.Path, Encoding.GetEncoding(lEncodingName));
                if (lText.IndexOf('\0') >= 0)
                {
                    aTaskLog.AddTaskError("The file is not a table document.", TaskResult.TaskResultCriticality.Error, SOURCE, aFile.Path);
                    return null;
                }
                // A sample cut inside the text loses its last, maybe partial, row.
                bool lIsCut = lText.Length > 65536;
                string lSample = lIsCut ? lText.Substring(0, 65536) : lText;
                string lFirstLine = lSample.Split('\n')[0].TrimEnd('\r');
                // The delimiter splits every sample row into the same number of fields, the most of all.
                char lDelimiter = ';';
                int lFieldCount = 1;
                foreach (char tDelimiter in DELIMITERS)
                {
                    string lQualifier = GetQualifier(lFirstLine, tDelimiter);
                    List<string[]> lRows = ParseDelimited(lSample, tDelimiter, lQualifier);
                    if (lIsCut && lRows.Count > 1)
                    {
                        lRows.RemoveAt(lRows.Count - 1);
                    }
                    if (lRows.Count > 0 && lRows[0].Length > lFieldCount && lRows.All(r => r.Length == lRows[0].Length))
                    {
                        lDelimiter = tDelimiter;
                        lFieldCount = lRows[0].Length;
                    }
                }
                SettingsDefinition_File_PlainTextDelimited lSettings = new SettingsDefinition_File_PlainTextDelimited
                {
                    Delimiter = lDelimiter.ToString(),
                    TextQualifier = GetQualifier(lFirstLine, lDelimiter),
                    EncodingName = lEncodingName
                };
                List<string[]> lFirstRows = ParseDelimited(lFirstLine, lDelimiter, lSettings.TextQualifier);
                lSettings.HasHeaderLine = lFirstRows.Count > 0 && IsHeader(lFirstRows[0]);
                aFile.Configuration.InformationFormatId = FORMAT_TXT_TABLE;
                aFile.Configuration.SettingsDefinitionObject = lSettings;
                return lSettings;
            }
            catch (Exception lException)
            {
                aTaskLog.AddTaskException(lException, TaskResult.TaskResultCriticality.Error, SOURCE, aFile.Path);
                return null;
            }
        }

        /// <summary>
        /// Reads the field names of the file with the settings of its configuration: its header
        /// line, or Column1..ColumnN when it has none. Gives null and an error when it cannot.
        /// </summary>
        public static List<string> GetFieldNames(RepositoryFile aFile, DbConnectionManager aDbConnectionManager, ref TaskLog aTaskLog)
        {
            if (aTaskLog == null)
            {
                aTaskLog = new TaskLog();
            }
            try
            {
                SettingsDefinition lSettings = aFile.Configuration == null ? null : aFile.Configuration.SettingsDefinitionObject;
                List<string[]> lRows = ReadRows(aFile.Path, lSettings);
                if (lRows == null)
                {
                    aTaskLog.AddTaskError("The file has no table settings.", TaskResult.TaskResultCriticality.Error, SOURCE, aFile.Path ?? "");
                    return null;
                }
                if (lRows.Count == 0)
                {
                    return new List<string>();
                }
                return HasHeaderLine(lSettings) ? lRows[0].ToList() : Enumerable.Range(1, lRows[0].Length).Select(i => "Column" + i).ToList();
            }
            catch (Exception lException)
            {
                aTaskLog.AddTaskException(lException, TaskResult.TaskResultCriticality.Error, SOURCE, aFile.Path ?? "");
                return null;
            }
        }

        /// <summary>
        /// Reads the table of a file by its configuration: the settings tell how, the template's
        /// fields (in Index order) name the columns, else the header line or Column1..ColumnN.
        /// Gives null and an error when it cannot.
        /// </summary>
        internal static DataTable ReadTable(string aPath, InformationConfigurationStatement aConfiguration, TaskLog aTaskLog)
        {
            try
            {
                SettingsDefinition lSettings = aConfiguration == null ? null : aConfiguration.SettingsDefinitionObject;
                List<string[]> lRows = ReadRows(aPath, lSettings);
                if (lRows == null)
                {
                    aTaskLog.AddTaskError("The file has no table settings.", TaskResult.TaskResultCriticality.Error, SOURCE, aPath);
                    return null;
                }
                string[] lHeader = HasHeaderLine(lSettings) && lRows.Count > 0 ? lRows[0] : new string[0];
                List<string[]> lDataRows = lRows.Skip(HasHeaderLine(lSettings) ? 1 : 0).ToList();
                TemplateDefinition_Text_Table lTemplate = aConfiguration.TemplateDefinitionObject as TemplateDefinition_Text_Table;
                List<string> lFieldNames = lTemplate == null ? new List<string>() : lTemplate.GetFieldNames();
                int lColumnCount = Math.Max(lFieldNames.Count, lRows.Count == 0 ? 0 : lRows.Max(r => r.Length));
                DataTable lTable = new DataTable();
                for (int i = 0; i < lColumnCount; i++)
                {
                    string lName = i < lFieldNames.Count ? lFieldNames[i] : i < lHeader.Length ? lHeader[i] : "";
                    lTable.Columns.Add(string.IsNullOrEmpty(lName) || lTable.Columns.Contains(lName) ? "Column" + (i + 1) : lName);
                }
                foreach (string[] tRow in lDataRows)
                {
                    lTable.Rows.Add(tRow.Cast<object>().ToArray());
                }
                return lTable;
            }
            catch (Exception lException)
            {
                aTaskLog.AddTaskException(lException, TaskResult.TaskResultCriticality.Error, SOURCE, aPath);
                return null;
            }
        }

        /// <summary>
        /// Writes a table with the given settings (Excel or delimited text), with a header line of
        /// the column names when the settings ask for one.
        /// </summary>
        internal static void WriteTable(string aPath, SettingsDefinition aSettings, List<string> aColumnNames, List<string[]> aRows)
        {
            List<string[]> lRows = new List<string[]>();
            if (HasHeaderLine(aSettings))
            {
                lRows.Add(aColumnNames.ToArray());
            }
            lRows.AddRange(aRows);
            if (aSettings is SettingsDefinition_File_Excel lExcel)
            {
                using (XLWorkbook lWorkbook = new XLWorkbook())
                {
                    IXLWorksheet lSheet = lWorkbook.Worksheets.Add(string.IsNullOrEmpty(lExcel.SheetName) ? "Sheet1" : lExcel.SheetName);
                    for (int r = 0; r < lRows.Count; r++)
                    {
                        for (int c = 0; c < lRows[r].Length; c++)
                        {
                            lSheet.Cell(r + 1, c + 1).SetValue(lRows[r][c]);
                        }
                    }
                    lWorkbook.SaveAs(aPath);
                }
                return;
            }
            SettingsDefinition_File_PlainTextDelimited lText = (SettingsDefinition_File_PlainTextDelimited)aSettings;
            string lDelimiter = lText.Delimiter;
            string lQualifier = lText.TextQualifier ?? "";
            StringBuilder lBuilder = new StringBuilder();
            foreach (string[] tRow in lRows)
            {
                // A field holding the delimiter, the qualifier or a line break is quoted, its qualifiers doubled.
                lBuilder.Append(string.Join(lDelimiter, tRow.Select(f => lQualifier != "" && (f.Contains(lDelimiter) || f.Contains(lQualifier) || f.IndexOfAny(new[] { '\r', '\n' }) >= 0)
                    ? lQualifier + f.Replace(lQualifier, lQualifier + lQualifier) + lQualifier : f)));
                lBuilder.Append("\r\n");
            }
            File.WriteAllText(aPath, lBuilder.ToString(), lText.GetEncoding());
        }

        // Reads every row of a file as its fields; null when the settings are of no table format.
        private static List<string[]> ReadRows(string aPath, SettingsDefinition aSettings)
        {
            if (aSettings is SettingsDefinition_File_Excel lExcel)
            {
                List<string[]> lRows = new List<string[]>();
                using (XLWorkbook lWorkbook = new XLWorkbook(aPath))
                {
                    IXLWorksheet lSheet = string.IsNullOrEmpty(lExcel.SheetName) ? lWorkbook.Worksheets.First() : lWorkbook.Worksheet(lExcel.SheetName);
                    IXLRange lRange = lSheet.RangeUsed();
                    if (lRange == null)
                    {
                        return lRows;
                    }
                    int lColumnCount = lRange.ColumnCount();
                    foreach (IXLRangeRow tRow in lRange.Rows())
                    {
                        lRows.Add(Enumerable.Range(1, lColumnCount).Select(c => tRow.Cell(c).GetFormattedString(CultureInfo.InvariantCulture)).ToArray());
                    }
                }
                return lRows;
            }
            if (aSettings is SettingsDefinition_File_PlainTextDelimited lText)
            {
                return ParseDelimited(File.ReadAllText(aPath, lText.GetEncoding()), lText.Delimiter[0], lText.TextQualifier);
            }
            return null;
        }

        // Splits a text into rows of fields; a field starting with the qualifier runs to the
        // closing one (doubled inside) and may hold delimiters and line breaks. Blank lines are skipped.
        private static List<string[]> ParseDelimited(string aText, char aDelimiter, string aQualifier)
        {
            List<string[]> lRows = new List<string[]>();
            List<string> lFields = new List<string>();
            StringBuilder lField = new StringBuilder();
            bool lIsQuoted = false;
            bool lWasQuoted = false;
            char lQualifier = string.IsNullOrEmpty(aQualifier) ? '\0' : aQualifier[0];
            for (int i = 0; i <= aText.Length; i++)
            {
                char c = i < aText.Length ? aText[i] : '\n';
                if (lIsQuoted && i < aText.Length)
                {
                    if (c != lQualifier)
                    {
                        lField.Append(c);
                    }
                    else if (i + 1 < aText.Length && aText[i + 1] == lQualifier)
                    {
                        lField.Append(c);
                        i++;
                    }
                    else
                    {
                        lIsQuoted = false;
                    }
                }
                else if (c == lQualifier && lQualifier != '\0' && lField.Length == 0)
                {
                    lIsQuoted = lWasQuoted = true;
                }
                else if (c == aDelimiter)
                {
                    lFields.Add(lField.ToString());
                    lField.Clear();
                }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && i + 1 < aText.Length && aText[i + 1] == '\n')
                    {
                        i++;
                    }
                    lFields.Add(lField.ToString());
                    if (lFields.Count > 1 || lFields[0] != "" || lWasQuoted)
                    {
                        lRows.Add(lFields.ToArray());
                    }
                    lFields.Clear();
                    lField.Clear();
                    lIsQuoted = lWasQuoted = false;
                }
                else
                {
                    lField.Append(c);
                }
            }
            return lRows;
        }

        // The qualifier is ' when every field of the line is quoted with it, else ".
        private static string GetQualifier(string aLine, char aDelimiter)
        {
            string[] lFields = aLine.Split(aDelimiter);
            return lFields.All(f => f.Length > 1 && f[0] == '\'' && f[f.Length - 1] == '\'') ? "'" : "\"";
        }

        // A header row has only distinct, non-empty, non-numeric fields.
        private static bool IsHeader(string[] aRow)
        {
            return aRow.Length > 0 && aRow.All(f => f.Trim() != "" && !double.TryParse(f, NumberStyles.Any, CultureInfo.InvariantCulture, out _))
                && aRow.Distinct().Count() == aRow.Length;
        }

        private static bool HasHeaderLine(SettingsDefinition aSettings)
        {
            return aSettings is SettingsDefinition_File_Excel lExcel ? lExcel.HasHeaderLine
                : aSettings is SettingsDefinition_File_PlainTextDelimited lText && lText.HasHeaderLine;
        }

        // The encoding of a byte-order mark, else utf-8 when the bytes are valid UTF-8, else iso-8859-1.
        private static string DetectEncodingName(byte[] aBytes)
        {
            if (aBytes.Length >= 2 && aBytes[0] == 0xFF && aBytes[1] == 0xFE)
            {
                return "utf-16";
            }
            if (aBytes.Length >= 2 && aBytes[0] == 0xFE && aBytes[1] == 0xFF)
            {
                return "utf-16BE";
            }
            try
            {
                new UTF8Encoding(false, true).GetString(aBytes);
                return "utf-8";
            }
            catch (DecoderFallbackException)
            {
                return "iso-8859-1";
            }
        }
        #endregion
    }
}
