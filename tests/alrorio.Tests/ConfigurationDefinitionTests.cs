/*
 * Tests ConfigurationDefinition with a fixed set of four statements made by the helpers below. The
 * first test turns the definition into XML and reads it back, both with and without the schema
 * check. It also saves the definition to a new temp folder and to a bare file name, then expects
 * the statement order, the settings reference and the group titles to survive both reads. The
 * second test checks how target id, target kind and group id filter the statement queries, where
 * group ids that differ only in case count as one group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using alrorio.business.configuration;
using alrorio.business.objects;
using draretra.data;
using draretra.data.configuration;
using draretra.data.@global;
using draretra.data.information;
using draretra.system.tracking;
using Xunit;

namespace alrorio.Tests
{
    public class ConfigurationDefinitionTests
    {
        /// <summary>
        /// The group title is a GlobalObjectAttribute carrying the given text, and the tests read
        /// that text back through GetLabel.
        /// </summary>
        private static InformationConfigurationStatement Statement(string aTargetId, string aTargetKind, string aGroupId, string aGroupTitle)
        {
            GlobalObjectAttribute lTitle = new GlobalObjectAttribute();
            lTitle.SetValue(aGroupTitle);
            return new InformationConfigurationStatement { TargetId = aTargetId, TargetKind = aTargetKind, TargetGroupId = aGroupId, TargetGroupTitle = lTitle };
        }

        private static ConfigurationDefinition Definition()
        {
            // Target id "in" appears twice, once with kind file and once with kind folder. "G1"
            // and "g1" differ only in case. The last statement has a null group id and an empty
            // title, and it is expected not to show up in the group lists.
            return new ConfigurationDefinition(new List<InformationConfigurationStatement> {
                Statement("in", "file", "G1", "Input"), Statement("out", "file", "g1", "Output"), Statement("log", "folder", "G2", "Other"), Statement("in", "folder", null, "") });
        }

        [Fact]
        public void DefinitionWritesAndReadsBackWithAndWithoutTheCheck()
        {
            ConfigurationDefinition lDefinition = Definition();
            // Only the first statement gets a settings reference, so the loop below can check that
            // its kind and its raw string survive both ways of reading.
            lDefinition.InformationConfigurationStatements[0].SettingsDefinitionReference = new InformationReference { DataSourceKind = DataSourceKind.DocumentFile, DataString = "<s a='1'/>" };
            // The folder under the temp path does not exist yet, so SaveXml returning true means
            // the folder was created; the whole folder is deleted at the end.
            string lPath = Path.Combine(Path.GetTempPath(), "cd_" + Guid.NewGuid().ToString("N"), "definition.xml");
            TaskLog lLog = new TaskLog();

            // The XML is read with the check on here and with the check off further down, and both
            // reads share one log, which must end with no errors, exceptions or warnings.
            ConfigurationDefinition lChecked = ConfigurationDefinition.LoadFromXmlString(lDefinition.ToXml(), true, lLog);
            Assert.True(lDefinition.SaveXml(lPath));
            string lBareName = "cd_" + Guid.NewGuid().ToString("N") + ".xml";   // in the current directory
            Assert.True(lDefinition.SaveXml(lBareName));
            // The bare-name save is only checked for its return value, so the file is removed
            // right away.
            File.Delete(lBareName);
            ConfigurationDefinition lSaved = ConfigurationDefinition.LoadFromXmlString(File.ReadAllText(lPath), false, lLog);
            Assert.False(lLog.HasTaskErrorsOrExceptionsOrWarnings());
            foreach (ConfigurationDefinition tRead in new[] { lChecked, lSaved })
            {
                // Order is kept, duplicate "in" included.
                Assert.Equal(new[] { "in", "out", "log", "in" }, tRead.InformationConfigurationStatements.Select(s => s.TargetId));
                Assert.Equal("<s a='1'/>", tRead.InformationConfigurationStatements[0].SettingsDefinitionReference.DataString);
                Assert.Equal(DataSourceKind.DocumentFile, tRead.InformationConfigurationStatements[0].SettingsDefinitionReference.DataSourceKind);
                Assert.Equal("Output", tRead.InformationConfigurationStatements[1].TargetGroupTitle.GetLabel());
            }
            Directory.Delete(Path.GetDirectoryName(lPath), true);
        }

        [Fact]
        public void StatementAndGroupQueriesFilterByTargetKindAndGroup()
        {
            ConfigurationDefinition lDefinition = Definition();

            Assert.Equal(new[] { "file" }, lDefinition.GetConfigurationStatements("in", "file").Select(s => s.TargetKind));
            Assert.Equal(new[] { "in", "out" }, lDefinition.GetConfigurationStatements(null, "file").Select(s => s.TargetId));
            // With the group id given, the matching of groups ignores case, so both file
            // statements of G1 and g1 are returned.
            Assert.Equal(new[] { "in", "out" }, lDefinition.GetConfigurationStatements(null, "file", "g1").Select(s => s.TargetId));   // G1 and g1 are one group
            // With a null group, only the "in" statement that has no group comes back and the "in"
            // file statement of G1 does not; null does not match everything here the way a null
            // target id does.
            Assert.Equal(new[] { "folder" }, lDefinition.GetConfigurationStatements("in", null, null).Select(s => s.TargetKind));
            // G1 and g1 merge into one id, and the spelling of the first statement, "G1", is the
            // one kept.
            Assert.Equal(new[] { "G1" }, lDefinition.GetDictinctTargetGroupIds("file"));
            Assert.Equal(new[] { "G1", "G2" }, lDefinition.GetDictinctTargetGroupIds(null));
            // One code is made for each distinct group, and its title comes from the group's first
            // statement, so G1 is titled "Input" and not "Output".
            List<BusinessObjectCode> lCodes = lDefinition.GetTargetGroupBusinessObjectCodes(null);
            Assert.Equal(new[] { "G1", "G2" }, lCodes.Select(c => c.Code));
            Assert.Equal("Input", lCodes[0].Title.GetLabel());
        }
    }
}
