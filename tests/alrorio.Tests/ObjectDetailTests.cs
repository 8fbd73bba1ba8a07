using draretra.data.configuration;
using draretra.data.information;
using draretra.data.objects;
using draretra.system.tracking;
using Xunit;

namespace alrorio.Tests
{
    public class ObjectDetailTests
    {
        [Fact]
        public void DetailWithAConfiguredAttributeRoundTrips()
        {
            ObjectDetail lDetail = new ObjectDetail();
            lDetail.AddAttribute("ACK", "7", ObjectAttributeValueType.Constant);
            ObjectAttribute lOutput = lDetail.AddAttribute("Output", "", ObjectAttributeValueType.Information);
            lOutput.InformationCarrier = InformationCarrier.None;
            lOutput.Configuration = new InformationConfigurationStatement { InformationFormatId = "document_txt_table" };
            lOutput.Configuration.TemplateDefinitionReference.ObjectId = "T1";
            lOutput.Configuration.SettingsDefinitionObject = new draretra.data.settings.SettingsDefinition();

            TaskLog lLog = new TaskLog();
            ObjectDetail lRead = ObjectDetail.LoadFromXmlString(lDetail.ToXml(), false, lLog);
            Assert.Equal("7", lRead.GetAttributeStringValue("ACK"));
            ObjectAttribute lReadOutput = lRead.GetAttribute("Output");
            Assert.Equal(InformationCarrier.Nothing, lReadOutput.InformationCarrier);
            Assert.Equal("None", lReadOutput.InformationCarrier.ToString());
            Assert.Equal("T1", lReadOutput.Configuration.TemplateDefinitionReference.ObjectId);
            Assert.Null(lReadOutput.Configuration.SettingsDefinitionObject);
            Assert.Null(ObjectDetail.LoadFromXmlString("not xml", false, lLog));
            Assert.True(lLog.HasTaskExceptions());
        }
    }
}
