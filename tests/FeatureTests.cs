using Xunit;

namespace Utility.Tests
{
    public class FeatureTests
    {
        [Fact]
        public void ModeTablesGiveTheTextOfEachEntry()
        {
            Assert.Equal("Illumination Control Only  + Wireless Occupancy", new ActiLumeModeFeatures().GetActiLumeModeName(34));
            Assert.Equal("", new ActiLumeModeFeatures().GetActiLumeModeName(41));
            Assert.Equal("Daylight + OCC + 3 Hour Timer OFF to 30 minute Dim to OFF", new ActiLumeWiredModeFeatures().GetActiLumeWiredModeName(17));
            Assert.Equal("SceneMaker 1 Default ON/OFF", new ActiLumeWiredModeFeatures().GetActiLumeWiredModeName(38));
            Assert.Equal("user defined", new ActiLumeWirelessModeFeatures().GetActiLumeWirelessModeName(49));
        }

        [Fact]
        public void FeatureSettingsTravelAsJsonUnderTheirDataMemberNames()
        {
            var settings = new FeatureSettings("8H_P", 2);
            var json = Json.Serialize(settings);
            Assert.Equal("{\"featureId\":\"8H_P\",\"featureVersion\":2}", json);
            Assert.True(settings.Equals(Json.Deserialize<FeatureSettings>(json)));
        }
    }
}
