/*
 * Builds the fixtures the tests share: a unique temporary folder, a semicolon-delimited input
 * file, and a project ready to run. Create wires two text-table templates, a mapping between them,
 * and one option profile. The ids match so that an executor can resolve them: "in" and "out" for
 * templates, the generated mapping id for MappingId, and the profile id for
 * CurrentOptionProfileId.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using draretra.data.information;
using draretra.data.objects;
using draretra.data.repository;
using ecm_standard_blb.classes.settings;
using ecm_standard_blb.classes.templates;
using ext_docBird_wdl.model;

namespace docBird.Tests
{
    /// <summary>
    /// Builds a project as the editor leaves it: a profile reading a delimited text file through an
    /// input template, a mapping with a "#Column#" field and a constant field, and a delimited
    /// text output folder.
    /// </summary>
    internal static class TestProjects
    {
        public static string NewFolder()
        {
            // A GUID in "N" format (32 hex digits, no hyphens) keeps each test's folder apart, so
            // tests can delete their own folder.
            string lFolder = Path.Combine(Path.GetTempPath(), "docbird_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lFolder);
            return lFolder;
        }

        /// <summary>Writes "Code;Label" and aLineCount lines; the first label holds the delimiter.</summary>
        public static string WriteInput(string aFolder, int aLineCount)
        {
            string lPath = Path.Combine(aFolder, "input.csv");
            // With aLineCount 150 this writes 151 CRLF-ended lines: the header, then "C1;\"Label;
            // one\"", and from there "C2;Label 2" up to "C150;Label 150".
            File.WriteAllText(lPath, "Code;Label\r\n" + string.Concat(Enumerable.Range(1, aLineCount).Select(i => "C" + i + ";" + (i == 1 ? "\"Label; one\"" : "Label " + i) + "\r\n")), Encoding.UTF8);
            return lPath;
        }

        public static DocBirdProject Create(string aInputPath, string aOutputFolder)
        {
            DocBirdProject lProject = new DocBirdProject { Name = "Test" };
            TemplateDefinition_Text_Table lInput = new TemplateDefinition_Text_Table { Id = "in", Name = "In" };
            // The Index values follow the column order in the input file: Code first, Label
            // second.
            lInput.DataFields.Add(new ObjectAttribute("Code", ObjectAttributeValueType.BooleanOrString) { Index = 1 });
            lInput.DataFields.Add(new ObjectAttribute("Label", ObjectAttributeValueType.BooleanOrString) { Index = 2 });
            TemplateDefinition_Text_Table lOutput = new TemplateDefinition_Text_Table { Id = "out", Name = "Out" };
            // The order of these fields sets the output header "Reference\tSource\tText" that the
            // extraction test checks.
            lOutput.DataFields.Add(new ObjectAttribute("Reference", ObjectAttributeValueType.BooleanOrString) { Index = 1 });
            lOutput.DataFields.Add(new ObjectAttribute("Source", ObjectAttributeValueType.BooleanOrString) { Index = 2 });
            lOutput.DataFields.Add(new ObjectAttribute("Text", ObjectAttributeValueType.BooleanOrString) { Index = 3 });
            lProject.Templates.Add(lInput);
            lProject.Templates.Add(lOutput);

            TemplateDefinition_DataMapping_Table lMapping = new TemplateDefinition_DataMapping_Table { Id = lProject.GenerateMappingId(), Name = "Mapping" };
            lMapping.InputTemplateIds = new System.Collections.Generic.List<string> { "in" };
            // Builds the mapping's statement from the output template's fields, so the
            // GetAttribute calls below can find Reference, Source and Text.
            lMapping.UpdateOutputTemplate(lOutput);
            // As the field mapping dialog stores a mapped column and a value.
            lMapping.MappingStatement.GetAttribute("Reference").Script = "#Code#";
            lMapping.MappingStatement.GetAttribute("Reference").ValueType = ObjectAttributeValueType.Script;
            lMapping.MappingStatement.GetAttribute("Source").SetValue("docBird");
            lMapping.MappingStatement.GetAttribute("Text").Script = "#Label#";
            lMapping.MappingStatement.GetAttribute("Text").ValueType = ObjectAttributeValueType.Script;
            lProject.Mappings.Add(lMapping);

            DocBirdProjectOptionProfile lProfile = lProject.AddOptionProfile();
            lProfile.MappingId = lMapping.Id;
            lProfile.Input.InformationCarrier = InformationCarrier.File;
            // Stored as RepositoryFile XML, which the executor turns back into a file with
            // LoadFromXmlString.
            lProfile.Input.SetValue(new RepositoryFile { Path = aInputPath }.ToXml());
            lProfile.Input.Configuration.InformationBusinessEntityId = "document_dataset";
            lProfile.Input.Configuration.InformationFormatId = "document_txt_table";
            lProfile.Input.Configuration.SettingsDefinitionObject = new SettingsDefinition_File_PlainTextDelimited();
            // Must equal the input template's Id, since the executor resolves the template through
            // this reference.
            lProfile.Input.Configuration.TemplateDefinitionReference.ObjectId = "in";
            // The output is a folder plus a filter; the extraction test expects "input_out.csv"
            // inside this folder.
            lProfile.Output.SetValue(new RepositoryFile { Path = aOutputFolder, Filter = "*_out.|" }.ToXml());
            lProfile.Output.Configuration.InformationBusinessEntityId = "document_dataset";
            lProfile.Output.Configuration.InformationFormatId = "document_txt_table";
            // A tab delimiter, which gives the tab-separated lines the extraction test reads back.
            lProfile.Output.Configuration.SettingsDefinitionObject = new SettingsDefinition_File_PlainTextDelimited { Delimiter = "\t" };
            lProfile.Output.Configuration.TemplateDefinitionReference.ObjectId = "out";
            // The executor runs only the current profile, so this must point at the profile just
            // built.
            lProject.CurrentOptionProfileId = lProfile.Id;
            return lProject;
        }
    }
}
