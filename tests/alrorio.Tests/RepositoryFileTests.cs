/*
 * Checks that a repository file description survives being written to XML, stored in an
 * information-typed object attribute and parsed back. It also checks that a folder path with a
 * filter resolves to one concrete file, and that file's check result depends on its configuration.
 * A plain path string does not parse as a repository file and gives null.
 */
using System.IO;
using draretra.data;
using draretra.data.configuration;
using draretra.data.information;
using draretra.data.objects;
using draretra.data.repository;
using draretra.system.script;
using Xunit;

namespace alrorio.Tests
{
    public class RepositoryFileTests
    {
        [Fact]
        public void FileStoredInAProfileAttributeReadsBack()
        {
            RepositoryFile lFile = new RepositoryFile { Path = "/data/in", Filter = "*.csv" };
            lFile.Configuration.InformationFormatId = "document_csv_table";
            // The kind is set to DocumentFile here, but the assertion after the round trip expects
            // SimpleDataString. The inline text is what travels through the XML.
            lFile.Configuration.SettingsDefinitionReference = new InformationReference { DataSourceKind = DataSourceKind.DocumentFile, DataString = "<settings/>" };
            ObjectAttribute lInput = new ObjectAttribute("Input", ObjectAttributeValueType.Information);
            // The attribute holds the XML text of the file, and the string value read below is
            // that text again, ready for LoadFromXmlString.
            lInput.SetValue(lFile.ToXml());

            RepositoryFile lRead = RepositoryFile.LoadFromXmlString(lInput.GetStringValue(DataExpressionKind.TransformationScript, null, null));
            Assert.Equal("/data/in", lRead.Path);
            Assert.Equal("*.csv", lRead.Filter);
            Assert.Equal("document_csv_table", lRead.Configuration.InformationFormatId);
            Assert.Equal(DataSourceKind.SimpleDataString, lRead.Configuration.SettingsDefinitionReference.DataSourceKind);
            // A Windows path is not XML, so parsing gives null rather than throwing.
            Assert.Null(RepositoryFile.LoadFromXmlString("C:\\in\\a.csv"));
        }

        [Fact]
        public void FolderGivesItsFirstMatchingFileAndChecksIt()
        {
            // A folder named with a fresh Guid keeps runs from sharing files. It is deleted
            // recursively at the end.
            string lFolder = Path.Combine(Path.GetTempPath(), "repo_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lFolder);
            File.WriteAllText(Path.Combine(lFolder, "b.csv"), "x");
            File.WriteAllText(Path.Combine(lFolder, "a.txt"), "x");
            File.WriteAllText(Path.Combine(lFolder, "c.csv"), "x");

            // Of b.csv, a.txt and c.csv, only the two csv files match the filter. The test expects
            // b.csv, the first of them by name, as the resolved path.
            RepositoryFile lFirst = new RepositoryFile { Path = lFolder, Filter = "*.csv" }.GetFirstRepositoryFile();
            Assert.Equal(Path.Combine(lFolder, "b.csv"), lFirst.Path);
            Assert.True(lFirst.IsExisting());
            // A file that exists but has no format or settings yet is expected to report task
            // errors. Giving it a format id and a settings object clears both errors and
            // exceptions.
            Assert.True(lFirst.Check().HasTaskErrors());

            lFirst.Configuration.InformationFormatId = "document_txt_table";
            lFirst.Configuration.SettingsDefinitionObject = new draretra.data.settings.SettingsDefinition();
            Assert.False(lFirst.Check().HasTaskErrorsOrExceptions());
            Directory.Delete(lFolder, true);
        }
    }
}
