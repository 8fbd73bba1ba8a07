using draretra.data.information;
using draretra.data.repository;
using draretra.system.script;
using ecm_standard_blb.classes.settings;
using ext_docBird_wdl.model;
using Xunit;

namespace docBird.Tests
{
    public class OptionProfileCheckTests
    {
        /// <summary>The rules CustomPanel_ExtractFiles.CheckValues rests on, read the way it reads them.</summary>
        [Fact]
        public void CheckRulesRejectBadSettingsAndLocations()
        {
            Assert.False(new SettingsDefinition_File_PlainTextDelimited().CheckValidity().HasTaskErrorsOrExceptions());
            Assert.True(new SettingsDefinition_File_PlainTextDelimited { Delimiter = "" }.CheckValidity().HasTaskErrors());
            Assert.True(new SettingsDefinition_File_PlainTextDelimited { TextQualifier = ";" }.CheckValidity().HasTaskErrors());
            Assert.True(new SettingsDefinition_File_PlainTextDelimited { EncodingName = "no-such-encoding" }.CheckValidity().HasTaskErrors());
            Assert.False(new SettingsDefinition_File_Excel { SheetName = "Data" }.CheckValidity().HasTaskErrorsOrExceptions());
            Assert.True(new SettingsDefinition_File_Excel { SheetName = "Data/2024" }.CheckValidity().HasTaskErrors());

            // A new profile: no input carrier, no location yet, a configuration without format.
            DocBirdProjectOptionProfile lProfile = new DocBirdProject().AddOptionProfile();
            Assert.Equal(InformationCarrier.Nothing, lProfile.Input.InformationCarrier);
            Assert.Equal("", lProfile.Input.Configuration.InformationFormatId);
            Assert.Null(lProfile.Input.Configuration.TemplateDefinitionReference.ObjectId);
            Assert.Null(RepositoryFile.LoadFromXmlString(lProfile.Input.GetStringValue(DataExpressionKind.TransformationScript, null, null)));
            lProfile.Output.SetValue("C:\\out");
            Assert.Null(RepositoryFile.LoadFromXmlString(lProfile.Output.GetStringValue(DataExpressionKind.TransformationScript, null, null)));
            lProfile.Input.SetValue(new RepositoryFile().ToXml());
            Assert.Equal("", RepositoryFile.LoadFromXmlString(lProfile.Input.GetStringValue(DataExpressionKind.TransformationScript, null, null)).Path);
        }
    }
}
