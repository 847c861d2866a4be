/*
 * Pins Dali's fade time values and its arc power and light level mapping, including an arc power
 * with no entry and a light level between entries.
 */
using System;
using Xunit;

namespace Utility.Tests
{
    public class DaliTests
    {
        [Fact]
        public void FadeIndexGivesSeconds()
        {
            Assert.Equal(1.0, Dali.FadeIndexToSecond(3));
            Assert.Equal(22.4, Dali.FadeIndexToSecond(15));
            Assert.Equal(0.7, Dali.FadeIndexToSecond(16));
        }

        [Fact]
        public void ArcPowerAndLightLevelMapBothWays()
        {
            Assert.Equal(22, Dali.ArcPowerToLightLevel(3));
            Assert.Equal(4, Dali.ArcPowerToLightLevel(0));
            Assert.Equal(20, Dali.ArcPowerToLightLevel(100));
            // An arc power of 7 has no light level and is refused.
            Assert.Throws<ArgumentException>(() => Dali.ArcPowerToLightLevel(7));

            Assert.Equal(3, Dali.LightLevelToArcPower(22));
            // 25 has no exact entry and still maps to 32.
            Assert.Equal(32, Dali.LightLevelToArcPower(25));
            Assert.Equal(1, Dali.LightLevelToArcPower(0));
        }
    }
}
