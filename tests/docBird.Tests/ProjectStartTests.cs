/*
 * Checks that DocBirdProject.LoadOrCreate creates and saves a project on the first call and
 * reopens the same project on the next. When the file cannot be read, it returns a fresh project
 * and records an exception in the shared log. It leaves the unreadable file as it was.
 */
using System.IO;
using draretra.system.tracking;
using ext_docBird_wdl.model;
using Xunit;

namespace docBird.Tests
{
    public class ProjectStartTests
    {
        [Fact]
        public void StartCreatesTheProjectOnceThenOpensIt()
        {
            string lFolder = TestProjects.NewFolder();
            // Only lFolder exists, so the two nested folders must be created by LoadOrCreate for
            // the file to appear.
            string lPath = Path.Combine(lFolder, "docBird", "Extractor", "Extractor.xml");

            TaskLog lLog = new TaskLog();
            DocBirdProject lCreated = DocBirdProject.LoadOrCreate(lPath, lLog);
            Assert.False(lLog.HasTaskErrorsOrExceptions());
            Assert.True(File.Exists(lPath));
            // The name comes from the file name without its extension.
            Assert.Equal("Extractor", lCreated.Name);
            Assert.NotNull(Assert.Single(lCreated.OptionProfiles).Input.Configuration.TemplateDefinitionReference);

            // The same UniqueId shows that this call read the saved file and did not create a new
            // project.
            DocBirdProject lOpened = DocBirdProject.LoadOrCreate(lPath, lLog);
            Assert.Equal(lCreated.UniqueId, lOpened.UniqueId);

            // An unreadable file gives a new project and the error, and is not written over.
            File.WriteAllText(lPath, "not a project");
            Assert.NotEqual(lCreated.UniqueId, DocBirdProject.LoadOrCreate(lPath, lLog).UniqueId);
            // The log is shared across calls, so the exception recorded by this call is added to
            // the earlier, error-free entries.
            Assert.True(lLog.HasTaskExceptions());
            Assert.Equal("not a project", File.ReadAllText(lPath));
            Directory.Delete(lFolder, true);
        }
    }
}
