/*
 * Checks the settings validity rules that the option profile panel relies on. A default
 * delimited-text setting and a plain sheet name pass. An empty delimiter and a sheet name
 * containing '/' report task errors.
 */
using ecm_standard_blb.classes.settings;
using Xunit;

namespace docBird.Tests
{
    public class OptionProfileCheckTests
    {
        /// <summary>The settings rules CustomPanel_ExtractFiles.CheckValues rests on.</summary>
        [Fact]
        public void CheckRulesRejectBadSettings()
        {
            Assert.False(new SettingsDefinition_File_PlainTextDelimited().CheckValidity().HasTaskErrorsOrExceptions());
            Assert.True(new SettingsDefinition_File_PlainTextDelimited { Delimiter = "" }.CheckValidity().HasTaskErrors());
            Assert.False(new SettingsDefinition_File_Excel { SheetName = "Data" }.CheckValidity().HasTaskErrorsOrExceptions());
            // Excel does not allow '/' in sheet names.
            Assert.True(new SettingsDefinition_File_Excel { SheetName = "Data/2024" }.CheckValidity().HasTaskErrors());
        }
    }
}
