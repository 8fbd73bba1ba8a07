/*
 * Tests a project that bundles option profiles, text table templates and data mappings. Saved and
 * loaded back, it keeps its unique id, repository file inputs and outputs, template fields and
 * mapping scripts. A missing file is reported through the task log instead of thrown. The second
 * test shows mappings kept in step with their templates when fields are renamed, removed or added,
 * and indexes renumbered after a mapping is duplicated.
 */
using System.IO;
using draretra.data;
using draretra.data.objects;
using draretra.data.repository;
using draretra.system.script;
using draretra.system.tracking;
using ecm_standard_blb.classes.settings;
using ecm_standard_blb.classes.templates;
using ext_docBird_wdl.model;
using Xunit;

namespace docBird.Tests
{
    public class DocBirdProjectTests
    {
        [Fact]
        public void ProjectFileKeepsProfilesTemplatesAndMappings()
        {
            string lFolder = TestProjects.NewFolder();
            DocBirdProject lProject = TestProjects.Create(Path.Combine(lFolder, "input.csv"), lFolder);
            // DeclareUpdate marks the project as changed, and a successful Save clears that flag.
            lProject.DeclareUpdate();
            Assert.False(lProject.Save(Path.Combine(lFolder, "project.xml")).HasTaskErrorsOrExceptions());
            Assert.False(lProject.IsUpdated);

            DocBirdProject lLoaded = DocBirdProject.Load(Path.Combine(lFolder, "project.xml"), new TaskLog());
            Assert.Equal(lProject.UniqueId, lLoaded.UniqueId);
            DocBirdProjectOptionProfile lProfile = lLoaded.GetOptionProfileWithId(lProject.CurrentOptionProfileId);
            // Profile input and output hold repository files as XML text, so they are parsed back
            // with LoadFromXmlString.
            Assert.Equal(Path.Combine(lFolder, "input.csv"), RepositoryFile.LoadFromXmlString(lProfile.Input.GetStringValue(DataExpressionKind.Unknown, null, null)).Path);
            Assert.Equal("*_out.|", RepositoryFile.LoadFromXmlString(lProfile.Output.GetStringValue(DataExpressionKind.Unknown, null, null)).Filter);
            Assert.Equal("in", lProfile.Input.Configuration.TemplateDefinitionReference.ObjectId);
            // The output settings come back through their reference, as the editor loads them.
            Assert.Equal(DataSourceKind.DocumentFile, lProfile.Output.Configuration.SettingsDefinitionReference.DataSourceKind);
            // The reference is resolved to the requested settings type. The tab delimiter read
            // from it shows the settings came from the referenced document.
            SettingsDefinition_File_PlainTextDelimited lSettings = (SettingsDefinition_File_PlainTextDelimited)alrorio.data.InformationReferenceLoader.LoadReferedObject(
                lProfile.Output.Configuration.SettingsDefinitionReference, typeof(SettingsDefinition_File_PlainTextDelimited), new TaskLog());
            Assert.Equal("\t", lSettings.Delimiter);
            // Template fields come back in their saved order.
            Assert.Equal(new[] { "Reference", "Source", "Text" }, lLoaded.GetTemplateWithId("out").GetFieldNames());
            ObjectDetail lStatement = lLoaded.GetMappingWithId(lProfile.MappingId).MappingStatement;
            // Mapping attributes are named after output fields. Reference holds a script referring
            // to the input field Code, and Source holds a constant.
            Assert.Equal("#Code#", lStatement.GetAttribute("Reference").Script);
            Assert.Equal("docBird", lStatement.GetAttribute("Source").GetStringValue());

            TaskLog lLog = new TaskLog();
            Assert.Null(DocBirdProject.Load(Path.Combine(lFolder, "missing.xml"), lLog));
            Assert.True(lLog.HasTaskExceptions());
            Directory.Delete(lFolder, true);
        }

        [Fact]
        public void MappingsFollowTheirTemplates()
        {
            DocBirdProject lProject = TestProjects.Create("input.csv", "out");
            TemplateDefinition_Text_Table lInput = lProject.GetTemplateWithId("in");
            TemplateDefinition_Text_Table lOutput = lProject.GetTemplateWithId("out");
            TemplateDefinition_DataMapping_Table lMapping = lProject.Mappings[0];

            // Renaming an input field rewrites scripts that refer to it, and renaming an output
            // field renames the mapping attribute, so Ref now holds #Key#.
            lProject.UpdateFieldName(lInput, "Code", "Key");
            lProject.UpdateFieldName(lOutput, "Reference", "Ref");
            Assert.Equal("#Key#", lMapping.MappingStatement.GetAttribute("Ref").Script);

            // A field gone from the input template loses its mappings; a new output field gets an attribute.
            lInput.DataFields.RemoveAll(f => f.Name == "Label");
            lOutput.DataFields.Add(new ObjectAttribute("Extra", ObjectAttributeValueType.BooleanOrString) { Index = 4 });
            // Repair applies the template edits. Afterwards the Text attribute's script is empty,
            // Ref keeps #Key#, and Extra comes last in the attribute list.
            lProject.Repair();
            Assert.Equal("", lMapping.MappingStatement.GetAttribute("Text").Script);
            Assert.Equal("#Key#", lMapping.MappingStatement.GetAttribute("Ref").Script);
            Assert.Equal(new[] { "Ref", "Source", "Text", "Extra" }, lMapping.MappingStatement.Attributes.ConvertAll(a => a.Name));

            // A duplicated mapping gets its own id.
            lProject.Mappings.Add(lMapping.Clone());
            // After UpdateTaskIndexes, the clone, second in the list, has Index 1 and an id
            // different from the original's.
            lProject.UpdateTaskIndexes();
            Assert.NotEqual(lProject.Mappings[0].Id, lProject.Mappings[1].Id);
            Assert.Equal(1, lProject.Mappings[1].Index);
        }
    }
}
