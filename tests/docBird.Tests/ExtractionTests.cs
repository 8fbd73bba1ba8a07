/*
 * Tests an unlicensed extraction run end to end. A nested executor builds a
 * table-file-to-table-file task from the project's current option profile, runs it with a 100-line
 * cap, and saves a task log. The test then checks the delimited output file and the reloaded log.
 * It changes the same profile to an Excel output and runs the same executor again. Start reads the
 * profile afresh on each call, so the change applies to the second run.
 */
using System.IO;
using alrorio.database;
using ClosedXML.Excel;
using draretra.data.objects;
using draretra.data.repository;
using draretra.system.script;
using draretra.system.tracking;
using ecm_standard_blb.classes.settings;
using ecm_standard_blb.tasks;
using ext_docBird_wdl.model;
using Xunit;

namespace docBird.Tests
{
    public class ExtractionTests
    {
        /// <summary>
        /// Runs a project's current profile as DocBirdProjectExtractionExecutor.Start does, without
        /// its window: the project and directory stand for MainView's, the run is unlicensed.
        /// </summary>
        private class Executor : DocBirdExecutor
        {
            public DocBirdProject Project;
            public string DirectoryPath;

            public override void Start()
            {
                // The log name ends with the project's UniqueId, so repeated Start calls on one
                // project give the same log path.
                myTaskLog = new TaskLog(DirectoryPath + "\\TaskLog_" + Project.UniqueId, "GaldeVioProject_Extraction", TaskLog.LogMode.Instance);
                myTaskLog.Task_Start();
                DocBirdProjectOptionProfile lOptionProfile = Project.GetOptionProfileWithId(Project.CurrentOptionProfileId);
                RuntimeBusinessTask_TransformTableFileToTableFile lTask = new RuntimeBusinessTask_TransformTableFileToTableFile();
                myRuntimeBusinessTask = lTask;
                // The profile stores the file as RepositoryFile XML (TestProjects writes it with
                // ToXml), so the file is rebuilt from that string here.
                lTask.InputFile = RepositoryFile.LoadFromXmlString(lOptionProfile.Input.GetStringValue(DataExpressionKind.Unknown, null, null));
                lTask.InputFile.Configuration = lOptionProfile.Input.Configuration;
                // The configuration holds only a reference id, so the template object must be
                // looked up in the project before the task can use its fields.
                lTask.InputFile.Configuration.TemplateDefinitionObject = Project.GetTemplateWithId(lOptionProfile.Input.Configuration.TemplateDefinitionReference.ObjectId);
                lTask.InputFile.PropertyStatement = new ObjectDetail();
                lTask.InputFile.PropertyStatement.AddAttribute("Name", "File", ObjectAttributeValueType.Constant);
                lTask.OutputFile = RepositoryFile.LoadFromXmlString(lOptionProfile.Output.GetStringValue(DataExpressionKind.Unknown, null, null));
                lTask.OutputFile.Configuration = lOptionProfile.Output.Configuration;
                lTask.OutputFile.Configuration.TemplateDefinitionObject = Project.GetTemplateWithId(lOptionProfile.Output.Configuration.TemplateDefinitionReference.ObjectId);
                lTask.OutputFile.PropertyStatement = new ObjectDetail();
                lTask.OutputFile.PropertyStatement.AddAttribute("Name", "File", ObjectAttributeValueType.Constant);
                lTask.Mapping = Project.GetMappingWithId(lOptionProfile.MappingId);
                // Caps the written lines: with 150 input lines, only 100 are written, and the test
                // expects "100 of 150 lines written."
                lTask.MaximumLineNumber = 100;
                myTaskLog.AddTaskResults(lTask.Execute(null, new DbConnectionManager()));
                // Copies the task's progress index into the log before saving, so a reader of the
                // saved file sees 100 as CurrentIndex.
                myTaskLog.Task.CurrentIndex = myRuntimeBusinessTask.CurrentIndex;
                myTaskLog.Task_Stop();
                // Writes the log to disk; the test reloads it through GetTaskLogFilePath.
                myTaskLog.SaveXmlRoot();
            }
        }

        [Fact]
        public void UnlicensedExtractionWritesHundredLinesAndLogsEachFile()
        {
            string lFolder = TestProjects.NewFolder();
            string lInputPath = TestProjects.WriteInput(lFolder, 150);
            string lOutputFolder = Path.Combine(lFolder, "out");
            DocBirdProject lProject = TestProjects.Create(lInputPath, lOutputFolder);
            Executor lExecutor = new Executor { Project = lProject, DirectoryPath = lFolder };

            lExecutor.Start();

            // The test expects the output to be named after the input with an "_out" suffix and
            // the format's extension.
            string[] lLines = File.ReadAllLines(Path.Combine(lOutputFolder, "input_out.csv"));
            // One header line plus the 100 capped data lines.
            Assert.Equal(101, lLines.Length);
            Assert.Equal("Reference\tSource\tText", lLines[0]);
            // The quoted input label "Label; one" comes out unquoted in a tab-delimited line, so
            // the ';' inside it was read as text.
            Assert.Equal("C1\tdocBird\tLabel; one", lLines[1]);
            Assert.Equal("C100\tdocBird\tLabel 100", lLines[100]);
            // 100.0 after a capped run: progress counts against the cap, not against the 150 input
            // lines.
            Assert.Equal(100.0, lExecutor.GetTaskProgressionValue());
            // The result viewer's reading of the saved log.
            TaskLog lLog = TaskLog.Load(lExecutor.GetTaskLogFilePath(), false, new TaskLog());
            Assert.Equal(100, lLog.Task.CurrentIndex);
            // One input file gives exactly one task message.
            TaskResult lResult = Assert.Single(lLog.TaskMessages);
            Assert.Equal(lInputPath, lResult.Detail.GetAttributeValue("hl.wdb.file.name"));
            Assert.Equal(Path.Combine(lOutputFolder, "input_out.csv"), lResult.Detail.GetAttributeValue("hl.wdb.target.file.name"));
            Assert.Equal("100 of 150 lines written.", lResult.Title.GetLabel());

            // The same profile with an Excel output.
            DocBirdProjectOptionProfile lProfile = lProject.GetOptionProfileWithId(lProject.CurrentOptionProfileId);
            // This is the format id that detection assigns to an .xlsx file (see
            // TableDocumentHandlerTests).
            lProfile.Output.Configuration.InformationFormatId = "document_csv_table";
            lProfile.Output.Configuration.SettingsDefinitionObject = new SettingsDefinition_File_Excel { SheetName = "Out" };
            lExecutor.Start();
            using (XLWorkbook lWorkbook = new XLWorkbook(Path.Combine(lOutputFolder, "input_out.xlsx")))
            {
                IXLWorksheet lSheet = lWorkbook.Worksheet("Out");
                // Header row plus 100 rows, the same cap as the text run.
                Assert.Equal(101, lSheet.LastRowUsed().RowNumber());
                Assert.Equal("Reference", lSheet.Cell(1, 1).GetString());
                Assert.Equal("C100", lSheet.Cell(101, 1).GetString());
                Assert.Equal("docBird", lSheet.Cell(101, 2).GetString());
            }
            Directory.Delete(lFolder, true);
        }
    }
}
