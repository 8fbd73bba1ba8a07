/*
 * Tests a task log's persistence and merging. A log holding messages, errors and task state is
 * saved as XML and loaded back with all of them intact. Unparseable or missing input gives null,
 * with the problem recorded in a separate error log. A child log copies its results into its
 * parent, filtered by the child's log mode.
 */
using System;
using System.IO;
using draretra.system.tasks;
using draretra.system.tracking;
using Xunit;

namespace alrorio.Tests
{
    public class TaskLogTests
    {
        [Fact]
        public void SavedLogLoadsBackWithResultsAndTaskState()
        {
            string lFolder = Path.Combine(Path.GetTempPath(), "tasklog_" + Guid.NewGuid().ToString("N"));
            // The log path lies under a fresh temp folder and is found again through
            // GetLogFilePath with the same Instance mode.
            TaskLog lLog = new TaskLog(lFolder + "/TaskLog_1", "Extraction", TaskLog.LogMode.Instance);
            lLog.Task_Start();
            // AddTaskMessage returns the new result, so the attribute lands in that message's
            // detail and can be read back after loading.
            lLog.AddTaskMessage("file done", TaskResult.TaskResultCriticality.Forced, "task")
                .Detail.AddAttribute("hl.wdb.file.name", "/in/a.csv", draretra.data.objects.ObjectAttributeValueType.Constant);
            lLog.AddTaskError("bad line", TaskResult.TaskResultCriticality.Stop, "task", "line 3");
            // CurrentIndex is set between start and stop, so the load checks that progress is
            // saved along with the Stopped status and the task name.
            lLog.Task.CurrentIndex = 42;
            lLog.Task_Stop();
            lLog.SaveXmlRoot();

            TaskLog lErrors = new TaskLog();
            // Load reports problems into the log passed last instead of throwing; that log is
            // checked empty just below.
            TaskLog lLoaded = TaskLog.Load(lLog.GetLogFilePath(TaskLog.LogMode.Instance), false, lErrors);

            Assert.False(lErrors.HasTaskErrorsOrExceptions());
            Assert.Equal("/in/a.csv", lLoaded.TaskMessages[0].Detail.GetAttributeValue("hl.wdb.file.name"));
            Assert.Equal("file done", lLoaded.TaskMessages[0].Title.GetLabel());
            Assert.Equal("line 3", lLoaded.TaskErrors[0].Message);
            Assert.Equal(TaskResult.TaskResultCriticality.Stop, lLoaded.TaskErrors[0].Criticality);
            Assert.Equal(42, lLoaded.Task.CurrentIndex);
            Assert.Equal(Task.TaskExecutionStatus.Stopped, lLoaded.Task.Status);
            Assert.Equal("Extraction", lLoaded.Task.Name);
            Directory.Delete(lFolder, true);
        }

        [Fact]
        public void TextThatDoesNotParseGivesNullAndAnError()
        {
            TaskLog lErrors = new TaskLog();
            // Malformed text is recorded as an exception in the error log. A missing file likewise
            // gives null.
            Assert.Null(TaskLog.LoadFromXmlString("<not a log", false, lErrors));
            Assert.True(lErrors.HasTaskExceptions());
            Assert.Null(TaskLog.Load("/no/such/file.xml", false, lErrors));
        }

        [Fact]
        public void ChildLogMergesIntoItsParent()
        {
            TaskLog lParent = new TaskLog();
            TaskLog lChild = new TaskLog(lParent);
            lChild.AddTaskWarning("w", TaskResult.TaskResultCriticality.Minor);
            lChild.AddTaskError("e", TaskResult.TaskResultCriticality.Error, "", "");
            // Merging copies the single warning and the single error into the parent.
            lChild.MergeParentTaskResults();
            Assert.Single(lParent.TaskWarnings);
            Assert.Single(lParent.TaskErrors);

            // In keepErrors mode the child's exception reaches the parent but its plain message
            // does not, so the parent still has no messages.
            TaskLog lErrorsOnly = new TaskLog(lParent, TaskLog.LogMode.keepErrors);
            lErrorsOnly.AddTaskMessage("m", TaskResult.TaskResultCriticality.Forced, "");
            lErrorsOnly.AddTaskException(new Exception("x"), TaskResult.TaskResultCriticality.Fatal);
            lErrorsOnly.MergeParentTaskResults();
            Assert.Empty(lParent.TaskMessages);
            Assert.Single(lParent.TaskExceptions);
        }
    }
}
