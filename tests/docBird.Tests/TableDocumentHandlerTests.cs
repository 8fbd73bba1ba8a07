/*
 * Checks how TableDocumentHandler detects table files. It covers a comma-delimited file with a
 * header and quoted fields, a headerless tab-delimited file, an Excel workbook, and a binary file.
 * Each file goes through Detect, which runs settings detection first and reads field names only
 * when detection produced settings.
 */
using System.Collections.Generic;
using System.IO;
using alrorio.database;
using ClosedXML.Excel;
using draretra.data.repository;
using draretra.system.tracking;
using ecm_standard_blb.classes.documents.handlers;
using ecm_standard_blb.classes.settings;
using Xunit;

namespace docBird.Tests
{
    public class TableDocumentHandlerTests
    {
        // Detects a file's settings and reads its field names, as the input editor does.
        private static List<string> Detect(string aPath, out RepositoryFile aFile)
        {
            aFile = new RepositoryFile { Path = aPath };
            TaskLog lLog = new TaskLog();
            TableDocumentHandler.DetectSettingsDefinition_TextTable(aFile, new DbConnectionManager(), ref lLog);
            // A null return means detection found no settings, as with the binary file below.
            return aFile.Configuration.SettingsDefinitionObject == null ? null : TableDocumentHandler.GetFieldNames(aFile, new DbConnectionManager(), ref lLog);
        }

        [Fact]
        public void DetectsDelimitedTextAndExcelTables()
        {
            string lFolder = TestProjects.NewFolder();
            // Quoted fields hold a comma and a line break; detection still finds three columns and
            // ',' as the delimiter.
            File.WriteAllText(Path.Combine(lFolder, "a.csv"), "Id,Name,City\n1,\"Doe, John\",Paris\n2,Smith,\"New\nYork\"\n");
            Assert.Equal(new[] { "Id", "Name", "City" }, Detect(Path.Combine(lFolder, "a.csv"), out RepositoryFile lFile));
            SettingsDefinition_File_PlainTextDelimited lText = (SettingsDefinition_File_PlainTextDelimited)lFile.Configuration.SettingsDefinitionObject;
            Assert.Equal("document_txt_table", lFile.Configuration.InformationFormatId);
            Assert.Equal(",", lText.Delimiter);
            Assert.True(lText.HasHeaderLine);

            File.WriteAllText(Path.Combine(lFolder, "b.txt"), "1\t2.5\tx\n2\t3.5\ty\n");
            // The first row is numeric, so it is treated as data and the columns get generated
            // names Column1 to Column3.
            Assert.Equal(new[] { "Column1", "Column2", "Column3" }, Detect(Path.Combine(lFolder, "b.txt"), out lFile));
            Assert.Equal("\t", ((SettingsDefinition_File_PlainTextDelimited)lFile.Configuration.SettingsDefinitionObject).Delimiter);

            using (XLWorkbook lWorkbook = new XLWorkbook())
            {
                IXLWorksheet lSheet = lWorkbook.Worksheets.Add("Data");
                lSheet.Cell(1, 1).SetValue("Code");
                lSheet.Cell(1, 2).SetValue("Amount");
                lSheet.Cell(2, 1).SetValue("A");
                lSheet.Cell(2, 2).SetValue(12.5);
                lWorkbook.SaveAs(Path.Combine(lFolder, "c.xlsx"));
            }
            Assert.Equal(new[] { "Code", "Amount" }, Detect(Path.Combine(lFolder, "c.xlsx"), out lFile));
            // Excel workbooks get the "document_csv_table" format id, the same id the extraction
            // test uses for its Excel output.
            Assert.Equal("document_csv_table", lFile.Configuration.InformationFormatId);
            Assert.Equal("Data", ((SettingsDefinition_File_Excel)lFile.Configuration.SettingsDefinitionObject).SheetName);

            File.WriteAllBytes(Path.Combine(lFolder, "d.bin"), new byte[] { 0, 1, 2, 0 });
            Assert.Null(Detect(Path.Combine(lFolder, "d.bin"), out lFile));
            // With no format detected, the format id stays empty and no settings object is set.
            Assert.Equal("", lFile.Configuration.InformationFormatId);
            Directory.Delete(lFolder, true);
        }
    }
}
