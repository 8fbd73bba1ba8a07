using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using alrorio.database;
using draretra.data.objects;
using draretra.data.repository;
using draretra.system.script;
using draretra.system.tracking;
using ecm_standard_blb.classes.documents.handlers;
using ecm_standard_blb.classes.settings;
using ecm_standard_blb.classes.templates;

namespace ecm_standard_blb.tasks
{
    /// <summary>
    /// Transforms the table files of an input (a file, or a folder with its filter) into table
    /// files of an output folder: each output field of the mapping takes a constant or the value
    /// of its script (a "#Column#" script reads the input row).
    /// </summary>
    public class RuntimeBusinessTask_TransformTableFileToTableFile : RuntimeBusinessTask
    {
        #region Fields
        /// <summary>The detail attribute of a result that holds the input file path.</summary>
        public const string DETAIL_FILE_NAME = "hl.wdb.file.name";

        /// <summary>The detail attribute of a result that holds the output file path.</summary>
        public const string DETAIL_TARGET_FILE_NAME = "hl.wdb.target.file.name";

        private const string SOURCE = "RuntimeBusinessTask_TransformTableFileToTableFile";
        #endregion

        #region Properties
        /// <summary>Gets or sets the input: a file, or a folder whose files match its filter.</summary>
        public RepositoryFile InputFile { get; set; }

        /// <summary>Gets or sets the output folder; its filter, when it holds tokens, names the output files.</summary>
        public RepositoryFile OutputFile { get; set; }

        /// <summary>Gets or sets the mapping from input rows to output fields.</summary>
        public TemplateDefinition_DataMapping_Table Mapping { get; set; }

        /// <summary>Gets or sets how many lines a run writes at most; -1 for no limit.</summary>
        public int MaximumLineNumber { get; set; } = -1;
        #endregion

        #region Methods
        /// <summary>
        /// Runs the transformation; the log holds one message per file written, with the input
        /// and output paths in its detail, and an error per file that failed.
        /// </summary>
        public TaskLog Execute(ScriptInterpreter aScriptInterpreter, DbConnectionManager aDbConnectionManager)
        {
            TaskLog lTaskLog = new TaskLog();
            CurrentIndex = 0;
            TotalCount = 0;
            if (InputFile == null || OutputFile == null || Mapping == null || Mapping.MappingStatement == null)
            {
                lTaskLog.AddTaskError("The input, the output or the mapping is missing.", TaskResult.TaskResultCriticality.Error, SOURCE, "");
                return lTaskLog;
            }
            if (OutputFile.Configuration == null || !(OutputFile.Configuration.SettingsDefinitionObject is SettingsDefinition_File_Excel || OutputFile.Configuration.SettingsDefinitionObject is SettingsDefinition_File_PlainTextDelimited))
            {
                lTaskLog.AddTaskError("The output has no table settings.", TaskResult.TaskResultCriticality.Error, SOURCE, OutputFile.Path ?? "");
                return lTaskLog;
            }
            List<string> lInputPaths = Directory.Exists(InputFile.Path)
                ? Directory.GetFiles(InputFile.Path, string.IsNullOrEmpty(InputFile.Filter) ? "*.*" : InputFile.Filter).OrderBy(p => p, StringComparer.OrdinalIgnoreCase).ToList()
                : new List<string> { InputFile.Path ?? "" };

            // Every input is read first, so that the number of lines to write is known.
            List<KeyValuePair<string, DataRow[]>> lInputs = new List<KeyValuePair<string, DataRow[]>>();
            foreach (string tInputPath in lInputPaths)
            {
                TaskLog lReadLog = new TaskLog();
                DataTable lTable = File.Exists(tInputPath) ? TableDocumentHandler.ReadTable(tInputPath, InputFile.Configuration, lReadLog) : null;
                if (lTable == null)
                {
                    AddFileResult(lTaskLog, lReadLog.HasTaskErrorsOrExceptions() ? lReadLog.TaskErrors.Concat(lReadLog.TaskExceptions).First().Title.GetLabel() : "The input file does not exist.", tInputPath, "", true);
                    continue;
                }
                try
                {
                    lInputs.Add(new KeyValuePair<string, DataRow[]>(tInputPath, string.IsNullOrWhiteSpace(Mapping.ColumnFilter_Expression) ? lTable.Select() : lTable.Select(Mapping.ColumnFilter_Expression)));
                }
                catch (Exception lException)
                {
                    AddFileResult(lTaskLog, "The row filter cannot be applied: " + lException.Message, tInputPath, "", true);
                }
            }
            TotalCount = lInputs.Sum(i => i.Value.Length);
            if (MaximumLineNumber >= 0)
            {
                TotalCount = Math.Min(TotalCount, MaximumLineNumber);
            }

            TemplateDefinition_Text_Table lOutputTemplate = OutputFile.Configuration.TemplateDefinitionObject as TemplateDefinition_Text_Table;
            List<string> lFieldNames = lOutputTemplate != null && lOutputTemplate.DataFields.Count > 0 ? lOutputTemplate.GetFieldNames()
                : Mapping.MappingStatement.Attributes.OrderBy(a => a.Index).Select(a => a.Name).ToList();
            List<ObjectAttribute> lFieldMappings = lFieldNames.Select(n => Mapping.MappingStatement.GetAttribute(n)).ToList();
            foreach (KeyValuePair<string, DataRow[]> tInput in lInputs)
            {
                if (MaximumLineNumber >= 0 && CurrentIndex >= MaximumLineNumber)
                {
                    lTaskLog.AddTaskWarning("The limit of " + MaximumLineNumber + " lines is reached.", TaskResult.TaskResultCriticality.NotBlocking, SOURCE);
                    break;
                }
                string lOutputPath = GetOutputPath(tInput.Key);
                try
                {
                    List<string[]> lRows = new List<string[]>();
                    foreach (DataRow tRow in tInput.Value)
                    {
                        if (MaximumLineNumber >= 0 && CurrentIndex >= MaximumLineNumber)
                        {
                            break;
                        }
                        Hashtable lVariables = new Hashtable { { ScriptInterpreter.ROW_VARIABLE, tRow } };
                        lRows.Add(lFieldMappings.Select(a => a == null ? "" : a.GetStringValue(DataExpressionKind.String, aScriptInterpreter, lVariables)).ToArray());
                        CurrentIndex++;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(lOutputPath)));
                    TableDocumentHandler.WriteTable(lOutputPath, OutputFile.Configuration.SettingsDefinitionObject, lFieldNames, lRows);
                    AddFileResult(lTaskLog, lRows.Count + " of " + tInput.Value.Length + " lines written.", tInput.Key, lOutputPath, false);
                }
                catch (Exception lException)
                {
                    TaskResult lResult = lTaskLog.AddTaskException(lException, TaskResult.TaskResultCriticality.Error, SOURCE);
                    lResult.Detail.AddAttribute(DETAIL_FILE_NAME, tInput.Key, ObjectAttributeValueType.Constant);
                    lResult.Detail.AddAttribute(DETAIL_TARGET_FILE_NAME, lOutputPath, ObjectAttributeValueType.Constant);
                }
            }
            return lTaskLog;
        }

        // The output path of an input file: in the output folder, named by the output filter
        // when it holds tokens (* the input name, | its extension, @@@YEAR@@@ the year,
        // @@@DAY@@@ the date as yyyyMMdd), else by the input name; an Excel output gets .xlsx.
        private string GetOutputPath(string aInputPath)
        {
            string lFilter = OutputFile.Filter ?? "";
            string lName = Path.GetFileName(aInputPath);
            if (lFilter != "" && lFilter != "*.*")
            {
                lName = lFilter.Replace("*", Path.GetFileNameWithoutExtension(aInputPath))
                    .Replace("|", Path.GetExtension(aInputPath).TrimStart('.'))
                    .Replace("@@@YEAR@@@", DateTime.Now.ToString("yyyy"), StringComparison.OrdinalIgnoreCase)
                    .Replace("@@@DAY@@@", DateTime.Now.ToString("yyyyMMdd"), StringComparison.OrdinalIgnoreCase);
            }
            if (OutputFile.Configuration.SettingsDefinitionObject is SettingsDefinition_File_Excel && !Path.GetExtension(lName).Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                lName = Path.ChangeExtension(lName, ".xlsx");
            }
            return Path.Combine(OutputFile.Path ?? "", lName);
        }

        // Adds the result of a file: a message, or an error, with the input and output paths.
        private static void AddFileResult(TaskLog aTaskLog, string aTitle, string aInputPath, string aOutputPath, bool aIsError)
        {
            TaskResult lResult = aIsError ? aTaskLog.AddTaskError(aTitle, TaskResult.TaskResultCriticality.Error, SOURCE, aInputPath)
                : aTaskLog.AddTaskMessage(aTitle, TaskResult.TaskResultCriticality.None, SOURCE);
            lResult.Detail.AddAttribute(DETAIL_FILE_NAME, aInputPath, ObjectAttributeValueType.Constant);
            lResult.Detail.AddAttribute(DETAIL_TARGET_FILE_NAME, aOutputPath, ObjectAttributeValueType.Constant);
        }
        #endregion
    }
}
