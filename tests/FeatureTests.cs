/*
 * Tests the feature catalogues and FeatureSettings. Every IFeatures class in the library is built
 * by reflection and checked, and the ActiLume mode tables are checked for text, blank entries and
 * range limits. FeatureSettings is copied, compared and round-tripped through Json from a string
 * and from a stream.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Xunit;

namespace Utility.Tests
{
    public class FeatureTests
    {
        [Fact]
        public void EveryCatalogueIsReadThroughIFeatures()
        {
            // Each concrete class implementing IFeatures needs a public parameterless constructor,
            // since CreateInstance throws otherwise, and the same goes for an abstract one. Adding
            // or removing a catalogue changes the count of 21 below.
            var catalogues = typeof(IFeatures).Assembly.GetTypes()
                .Where(type => typeof(IFeatures).IsAssignableFrom(type) && !type.IsInterface)
                .Select(type => (IFeatures)Activator.CreateInstance(type))
                .ToList();
            Assert.Equal(21, catalogues.Count);
            Assert.All(catalogues, features =>
            {
                Assert.NotEmpty(features.FeatureId);
                Assert.NotEmpty(features.LongName);
                Assert.NotEmpty(features.ShortName);
                // Every catalogue leaves OwpExtendedShortName empty, unlike the other three
                // fields.
                Assert.Equal(string.Empty, features.OwpExtendedShortName);
            });
            IFeatures clo = new CloFeatures();
            Assert.Equal("8H_P", clo.FeatureId);
            Assert.Equal("CLO", clo.LongName);
            var wired = new ActiLumeWiredModeFeatures();
            Assert.NotEqual(wired.BackgroundLevel, wired.DwellTime);
        }

        [Fact]
        public void ModeTablesGiveTheTextOfEachEntry()
        {
            // The double space is part of the table text. Mode 41 is in range but its entry is
            // empty.
            Assert.Equal("Illumination Control Only  + Wireless Occupancy", new ActiLumeModeFeatures().GetActiLumeModeName(34));
            Assert.Equal("", new ActiLumeModeFeatures().GetActiLumeModeName(41));
            Assert.Equal("Daylight + OCC + 3 Hour Timer OFF to 30 minute Dim to OFF", new ActiLumeWiredModeFeatures().GetActiLumeWiredModeName(17));
            Assert.Equal("SceneMaker 1 Default ON/OFF", new ActiLumeWiredModeFeatures().GetActiLumeWiredModeName(38));
            Assert.Equal("user defined", new ActiLumeWirelessModeFeatures().GetActiLumeWirelessModeName(49));
        }

        [Fact]
        public void ModeTablesRefuseModesOutOfRange()
        {
            // 1 lies below the table and 42 above it, while 41 gives an empty string, so modes end
            // at 41.
            Assert.Throws<ArgumentException>(() => new ActiLumeModeFeatures().GetActiLumeModeName(1));
            Assert.Throws<ArgumentException>(() => new ActiLumeModeFeatures().GetActiLumeModeName(42));
            // 114 is the last wired mode and is blank, and 115 is past the end. The wireless table
            // ends at 50 and does not include 1.
            Assert.Equal("", new ActiLumeWiredModeFeatures().GetActiLumeWiredModeName(114));
            Assert.Throws<ArgumentException>(() => new ActiLumeWiredModeFeatures().GetActiLumeWiredModeName(115));
            Assert.Equal("", new ActiLumeWirelessModeFeatures().GetActiLumeWirelessModeName(50));
            Assert.Throws<ArgumentException>(() => new ActiLumeWirelessModeFeatures().GetActiLumeWirelessModeName(1));
        }

        [Fact]
        public void FeatureSettingsTravelAsJsonUnderTheirDataMemberNames()
        {
            var settings = new FeatureSettings("8H_P", 2);
            var json = Json.Serialize(settings);
            // The names come from the data member names, and the featureIdExtension this
            // constructor leaves unset is omitted.
            Assert.Equal("{\"featureId\":\"8H_P\",\"featureVersion\":2}", json);
            Assert.True(settings.Equals(Json.Deserialize<FeatureSettings>(json)));
            Assert.Equal("\"Grüße\"", Json.Serialize("Grüße"));
        }

        [Fact]
        public void FeatureSettingsCopyCompareAndReadFromAStream()
        {
            // The inner object's third argument becomes featureIdExtension, as the JSON below
            // shows, and the copy keeps it.
            var settings = new FeatureSettings(new FeatureSettings("8W_29", 1, 31));
            Assert.True(settings.Equals(new FeatureSettings("8W_29", 1, 31)));
            // Equals compares the extension as well, so a copy without it differs.
            Assert.False(settings.Equals(new FeatureSettings("8W_29", 1)));
            Assert.False(settings.Equals(null));

            var json = Json.Serialize(settings);
            Assert.Contains("\"featureIdExtension\":31", json);
            Assert.True(settings.Equals(Json.Deserialize<FeatureSettings>(new MemoryStream(Encoding.UTF8.GetBytes(json)))));
            // featureId is required, so JSON without it is refused with SerializationException.
            Assert.Throws<SerializationException>(() => Json.Deserialize<FeatureSettings>("{\"featureVersion\":2}"));
        }
    }
}
