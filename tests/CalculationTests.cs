/*
 * Pins Calculation's results: each CRC on the check input "123456789", the wrap-around of sums,
 * thermistor conversions that undo each other, and parity and bit tests.
 */
using System.Linq;
using System.Text;
using Xunit;

namespace Utility.Tests
{
    public class CalculationTests
    {
        private static readonly byte[] Check = Encoding.ASCII.GetBytes("123456789");

        [Fact]
        public void CrcsGiveTheirKnownCheckValues()
        {
            Assert.Equal(0xBB3D, Calculation.Calculate16BitCrc(Check));
            Assert.Equal(0x29B1, Calculation.CalculateCrc16Ccitt(Check));
            Assert.Equal(0xA1, Calculation.Calculate8BitPolynomialCrc(Check));
            Assert.Equal(0x5E, Calculation.Calculate8BitPolynomialCrcWithInversedOutput(Check));
            // Two zero bytes flush the register: CRC-16/XMODEM's check value.
            Assert.Equal(0x31C3, Calculation.CalculateFluoCrc(Check.Concat(new byte[2]).ToArray()));
        }

        [Fact]
        public void SumsWrapAround()
        {
            // 300 × 0xFF = 76500, which wraps to 10964 in 16 bits.
            Assert.Equal(76500 % 65536, Calculation.Calculate16BitAdditiveCrc(Enumerable.Repeat((byte)0xFF, 300).ToArray()));
            var checkSum = Calculation.CalculateCheckSum(Check, 0x10, 0x20);
            // The ASCII digits sum to 477, and adding 0x10 and 0x20 gives 525. The checksum must
            // then be 243 (0xF3), making 768 = 3 × 256.
            Assert.Equal(0, (Check.Sum(b => b) + 0x30 + checkSum) % 256);
        }

        [Fact]
        public void ThermistorConversionsAreInverse()
        {
            Assert.Equal(10000, Calculation.TemperatureToResistanceDouble(25, 3950, 10000), 6);
            var resistance = Calculation.TemperatureToResistanceDouble(60, 3950, 10000, 470);
            Assert.Equal(60, Calculation.ResistanceToTemperatureDouble(resistance, 3950, 10000, 470), 6);
            // 10000·e^(3950·(1/273.15 − 1/298.15)) ≈ 33621, which matches a B value of 3950 and
            // 10000 at 25 °C.
            Assert.Equal(33621, Calculation.TemperatureToResistance(0, 3950, 10000));
            // Solving back from 32000 gives about 274.09 K, or 0.94 °C, which rounds to 1.
            Assert.Equal(1, Calculation.ResistanceToTemperature(32000, 3950, 10000));
        }

        [Fact]
        public void ParityAndBits()
        {
            Assert.True(Calculation.IsEven(-4));
            Assert.False(Calculation.IsEven(7));
            Assert.True(Calculation.IsBitSet(3, 0x08));
            Assert.False(Calculation.IsBitSet(2, 0x08));
            // The bit index comes first. Bit 8 lies above the eight bits of 0xFF, so it is not
            // set.
            Assert.False(Calculation.IsBitSet(8, 0xFF));
        }
    }
}
