/*
 * Tests Conversion and its extension methods: hex text to bytes and back, the messages for bad
 * hex, BCD packing with and without left padding, and byte order both ways for 16- and 32-bit
 * numbers.
 */
using System;
using Xunit;

namespace Utility.Tests
{
    public class ConversionTests
    {
        [Fact]
        public void HexTextAndBytesConvertBothWays()
        {
            // Spaces between pairs and lower-case digits are accepted. The output is upper case
            // with no separators.
            Assert.Equal(new byte[] { 0x0A, 0x1B, 0xFF }, Conversion.ParseHexStringToByteArray("0A 1b FF"));
            Assert.True(Conversion.TryParseHexStringToByteArray("0A1B", out var bytes));
            Assert.Equal(new byte[] { 0x0A, 0x1B }, bytes);
            Assert.Equal("0A1BFF", Conversion.ParseByteArrayToHexString(new byte[] { 0x0A, 0x1B, 0xFF }));
        }

        [Theory]
        [InlineData("", "The hex string is empty.")]
        [InlineData("ABC", "The hex string has an odd number of characters.")]
        [InlineData("0G", "The hex string holds a pair of characters that is not a hex number.")]
        public void BadHexTextIsRefusedWithTheLibraryMessage(string text, string message)
        {
            // Only the message is pinned, not the exception type, hence ThrowsAny.
            Assert.Equal(message, Assert.ThrowsAny<Exception>(() => Conversion.ParseHexStringToByteArray(text)).Message);
            Assert.False(Conversion.TryParseHexStringToByteArray(text, out var bytes));
            // On failure the out array is empty, not null.
            Assert.Empty(bytes);
        }

        [Fact]
        public void BcdPacksTwoDigitsAByte()
        {
            // Three digits need two bytes, and the spare high nibble is 0 or the pad digit: 579
            // gives 05 79, or 95 79 with '9'.
            Assert.Equal(new byte[] { 0x05, 0x79 }, Conversion.ConvertUnsignedLongToBcd(579));
            Assert.Equal(new byte[] { 0x95, 0x79 }, Conversion.ConvertUnsignedLongToBcd(579, '9'));
            // The second argument is the byte count, and the bytes ahead of the number take the
            // pad digit: 751 in 3 bytes gives 00 07 51, or 99 97 51 with '9'.
            Assert.Equal(new byte[] { 0x00, 0x07, 0x51 }, Conversion.ConvertUnsignedLongToBcdWithLeftPadding(751, 3));
            Assert.Equal(new byte[] { 0x99, 0x97, 0x51 }, Conversion.ConvertUnsignedLongToBcdWithLeftPadding(751, 3, '9'));

            // A pad character that is not a decimal digit is refused as out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => Conversion.ConvertUnsignedLongToBcd(579, 'a'));
            // 12345 has five digits, which need three bytes, one more than the two allowed.
            var e = Assert.Throws<ArgumentException>(() => Conversion.ConvertUnsignedLongToBcdWithLeftPadding(12345, 2));
            Assert.Equal("The array length is too short for the BCD digits of the number.", e.Message);
        }

        [Fact]
        public void NumbersBecomeBytesInEitherOrder()
        {
            Assert.Equal(new byte[] { 0x12, 0x34 }, ((ushort)0x1234).ToBigEndianByteArray());
            Assert.Equal(new byte[] { 0x34, 0x12 }, ((ushort)0x1234).ToLittleEndianByteArray());
            // -2 as a 16-bit two's complement is 0xFFFE.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, ((short)-2).ToBigEndianByteArray());
            Assert.Equal(new byte[] { 0xFE, 0xFF }, ((short)-2).ToLittleEndianByteArray());
            Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, 0x12345678u.ToBigEndianByteArray());
            Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12 }, 0x12345678u.ToLittleEndianByteArray());
            Assert.Equal(1, true.ToByte());
            Assert.Equal(0, false.ToByte());
        }

        [Fact]
        public void BigEndianBytesBecomeNumbers()
        {
            // Arrays are read big endian and may be shorter than the type: { 0x01, 0x02 } gives
            // 0x0102.
            Assert.Equal(0x0102u, new byte[] { 0x01, 0x02 }.ToUInt());
            Assert.Equal(0x12345678u, new byte[] { 0x12, 0x34, 0x56, 0x78 }.ToUInt());
            Assert.Equal(65534, new byte[] { 0xFF, 0xFE }.ToUShort());
            Assert.Equal(-2, new byte[] { 0xFF, 0xFE }.ToShort());

            var e = Assert.Throws<ArgumentOutOfRangeException>(() => new byte[0].ToUInt());
            // StartsWith is used because ArgumentOutOfRangeException may append the parameter name
            // to the message.
            Assert.StartsWith("The big endian byte array holds no bytes.", e.Message);
            // Five bytes are too many for a uint, and three are too many for either 16-bit type.
            Assert.Throws<ArgumentOutOfRangeException>(() => new byte[5].ToUInt());
            Assert.Throws<ArgumentOutOfRangeException>(() => new byte[3].ToUShort());
            Assert.Throws<ArgumentOutOfRangeException>(() => new byte[3].ToShort());
        }
    }
}
