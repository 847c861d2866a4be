using System;
using System.Globalization;
using System.Text;

namespace Utility
{
    /// <summary>
    /// Helpers for device byte formats: hex text, packed BCD digits, and fixed-width integers in a
    /// chosen byte order.
    /// </summary>
    public static class Conversion
    {
        /// <summary>
        /// Returns false instead of throwing for empty, odd-length or non-hex input; result is then
        /// an empty array, never the partial bytes.
        /// </summary>
        public static bool TryParseHexStringToByteArray(string value, out byte[] result)
        {
            result = new byte[0];

            try
            {
                result = ParseHexStringToByteArray(value);
            }
            catch (FormatException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Spaces are ignored, so "0A 1B" and "0A1B" both give {0x0A,0x1B}; tabs or other
        /// separators make the pair fail to parse.
        /// </summary>
        public static byte[] ParseHexStringToByteArray(string value)
        {
            // Empty input is rejected up front; a string of only spaces passes this check and
            // becomes empty after the next step.
            if (value == string.Empty)
            {
                throw new ArgumentException(Strings.EmptyStringArgumentEx);

            }

            // Spaces go before the length check so a grouped string like "01 02" is counted as 4
            // hex chars, not 5.
            value = value.Replace(" ", string.Empty);

            // Each byte needs exactly two hex chars, so an odd count can never be split cleanly.
            if (value.Length % 2 != 0)
            {
                throw new ArgumentException(Strings.OddNumberOfCharsInHexStringEx);
            }

            var parsedByteArray = new byte[value.Length / 2];

            for (int i = 0; i < value.Length; i += 2)
            {
                try
                {
                    // Each pair is read as one byte in order, e.g. "A5" at i=2 fills index 1 with
                    // 0xA5.
                    parsedByteArray[i / 2] = Convert.ToByte(value.Substring(i, 2), 16);
                }
                catch (FormatException)
                {
                    // The conversion error is rethrown with the library's own message;
                    // TryParseHexStringToByteArray relies on this staying a FormatException.
                    throw new FormatException(Strings.HexStringToByteArrayFormatEx);
                }
            }

            return parsedByteArray;
        }

        /// <summary>
        /// Output is uppercase with no separators, two chars per byte, e.g. {0x0A,0xFF} gives
        /// "0AFF"; an empty array gives an empty string.
        /// </summary>
        public static string ParseByteArrayToHexString(byte[] bytes)
        {
            var stringBuilder = new StringBuilder();

            for (int i = 0; i < bytes.Length; i++)
            {
                var value = bytes[i];

                stringBuilder.Append(value.ToString("X2"));
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Converts an unsigned long to a byte array of BCD numbers.
        /// ConvertUnsignedLongToBcd(579) will return a byte array of {0x05,0x79}.
        /// </summary>
        /// <param name="numberToConvert">The number to convert from an unsigned long to BCD</param>
        /// <param name="paddingCharacter">The character to use for padding the left side of the number. We would recommend using characters '0' or '9'.</param>
        /// <returns>A byte array of BCD numbers representing the unsigned long in BCD format.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="paddingCharacter"/> is not '0' to '9'.</exception>
        public static byte[] ConvertUnsignedLongToBcd(ulong numberToConvert, char paddingCharacter = '0')
        {
            // Only a decimal digit can be packed into a BCD nibble, so any other character is
            // refused before formatting.
            if (paddingCharacter < '0' || paddingCharacter > '9')
            {
                throw new ArgumentOutOfRangeException("paddingCharacter", Strings.PaddingCharacterArgumentEx);
            }

            // Invariant culture keeps the text to plain ASCII digits so each char parses as one
            // nibble.
            var stringedNumberToConvert = numberToConvert.ToString(CultureInfo.InvariantCulture);

            // Two digits fill one byte, so an odd digit count gets one padding digit on the left,
            // e.g. 579 becomes "0579", or "9579" with '9'.
            if ((stringedNumberToConvert.Length % 2) != 0)
            {
                stringedNumberToConvert = stringedNumberToConvert.PadLeft(stringedNumberToConvert.Length + 1, paddingCharacter);
            }

            var bcdByte = new byte[stringedNumberToConvert.Length / 2];

            for (var i = 0; i < stringedNumberToConvert.Length / 2; ++i)
            {
                var currentChar = stringedNumberToConvert[i * 2];
                byte currentBcdByte = 0;

                // The first digit of each pair goes in the high nibble: "05" gives 0x05, "95"
                // gives 0x95.
                currentBcdByte = (byte)(byte.Parse(currentChar.ToString(CultureInfo.InvariantCulture)) << 4);

                currentChar = stringedNumberToConvert[i * 2 + 1];

                currentBcdByte = (byte)(currentBcdByte | byte.Parse(currentChar.ToString(CultureInfo.InvariantCulture)));

                bcdByte[i] = currentBcdByte;
            }

            return bcdByte;
        }

        /// <summary>
        /// Converts an unsigned long to a byte array of BCD numbers with left padding.
        /// ConvertUnsignedLongToBcdWithLeftPadding(751, 3) will return a byte array of {0x00,0x07,0x51}.
        /// </summary>
        /// <param name="numberToConvert">The number to convert from an unsigned long to BCD</param>
        /// <param name="arrayLength">The length of the desired BCD byte array which may be larger than the required bytes to hold the BCD</param>
        /// <param name="paddingCharacter">The character to use for padding the left side of the number. We would recommend using characters '0' or '9'</param>
        /// <returns>A byte array of BCD numbers representing the unsigned long in BCD format.</returns>
        /// <exception cref="ArgumentException"><paramref name="arrayLength"/> is less than the required number of bytes to hold the BCD</exception>
        public static byte[] ConvertUnsignedLongToBcdWithLeftPadding(ulong numberToConvert, int arrayLength, char paddingCharacter = '0')
        {
            // The digit count is checked before padding, so 751 (3 digits) fits arrayLength 2 and
            // 12345 needs at least 3; a zero or negative length always fails here.
            if (arrayLength * 2 < numberToConvert.ToString(CultureInfo.InvariantCulture).Length)
            {
                throw new ArgumentException(Strings.InvalidArrayLengthArgumentEx);
            }

            // The odd-digit padding from ConvertUnsignedLongToBcd uses the same character, so the
            // padding in the partly filled byte matches the full padding bytes.
            var tempArray = ConvertUnsignedLongToBcd(numberToConvert, paddingCharacter);
            var bcdArray = new byte[arrayLength];
            // Number of whole bytes to fill with padding before the BCD digits; 751 with
            // arrayLength 3 gives 3 - 2 = 1.
            var leftPaddingLength = bcdArray.Length - tempArray.Length;

            var paddingValue = byte.Parse(paddingCharacter.ToString(CultureInfo.InvariantCulture));

            for (var bcdArrayIndex = 0; bcdArrayIndex < bcdArray.Length; ++bcdArrayIndex)
            {
                if (bcdArrayIndex < leftPaddingLength)
                {
                    // Both nibbles hold the padding digit, so '0' gives 0x00 and '9' gives 0x99.
                    bcdArray[bcdArrayIndex] = (byte)((paddingValue << 4) | paddingValue);
                    continue;
                }

                // The BCD digits sit right-aligned, e.g. 751, length 3, '9' gives
                // {0x99,0x97,0x51}.
                bcdArray[bcdArrayIndex] = tempArray[bcdArrayIndex - leftPaddingLength];
            }

            return bcdArray;
        }

        /// <summary>
        /// Converts an unsigned short to a big endian 2 byte array
        /// </summary>
        /// <param name="value">the value to convert to a big endian 2 byte array</param>
        /// <returns>A 2 byte array in big endian format</returns>
        public static byte[] ToBigEndianByteArray(this ushort value)
        {
            var bytes = new byte[2];

            // The shift and mask give the high byte first, e.g. 0x1234 gives {0x12,0x34}.
            bytes[0] = (byte)((value >> 8) & 0xFF);
            bytes[1] = (byte)(value & 0xFF);

            return bytes;
        }

        /// <summary>
        /// Converts a signed short to a big endian 2 byte array
        /// </summary>
        /// <param name="value">the value to convert to a big endian 2 byte array</param>
        /// <returns>A 2 byte array in big endian format</returns>
        public static byte[] ToBigEndianByteArray(this short value)
        {
            var bytes = new byte[2];

            // The shift keeps the sign bit of a negative value, but the mask keeps only 8 bits, so
            // -2 gives {0xFF,0xFE}.
            bytes[0] = (byte)((value >> 8) & 0xFF);
            bytes[1] = (byte)(value & 0xFF);

            return bytes;
        }

        /// <summary>
        /// Converts an unsigned short to a little endian 2 byte array
        /// </summary>
        /// <param name="value">the value to convert to a little endian 2 byte array</param>
        /// <returns>A 2 byte array in little endian format</returns>
        public static byte[] ToLittleEndianByteArray(this ushort value)
        {
            var bytes = new byte[2];

            // The low byte comes first, e.g. 0x1234 gives {0x34,0x12}.
            bytes[0] = (byte)(value & 0xFF);
            bytes[1] = (byte)((value >> 8) & 0xFF);

            return bytes;
        }

        /// <summary>
        /// Converts a signed short to a little endian 2 byte array
        /// </summary>
        /// <param name="value">the value to convert to a little endian 2 byte array</param>
        /// <returns>A 2 byte array in little endian format</returns>
        public static byte[] ToLittleEndianByteArray(this short value)
        {
            var bytes = new byte[2];

            // -2 gives {0xFE,0xFF}; the mask drops the extra sign bits from the shift.
            bytes[0] = (byte)(value & 0xFF);
            bytes[1] = (byte)((value >> 8) & 0xFF);

            return bytes;
        }

        /// <summary>
        /// Converts an unsigned int to a big endian 4 byte array
        /// </summary>
        /// <param name="value">the value to convert to a big endian 4 byte array</param>
        /// <returns>A 4 byte array in big endian format</returns>
        public static byte[] ToBigEndianByteArray(this uint value)
        {
            var bytes = new byte[4];

            // 0x12345678 gives {0x12,0x34,0x56,0x78}.
            bytes[0] = (byte)((value >> 24) & 0xFF);
            bytes[1] = (byte)((value >> 16) & 0xFF);
            bytes[2] = (byte)((value >> 8) & 0xFF);
            bytes[3] = (byte)(value & 0xFF);

            return bytes;
        }

        /// <summary>
        /// Converts an unsigned int to a little endian 4 byte array
        /// </summary>
        /// <param name="value">the value to convert to a little endian 4 byte array</param>
        /// <returns>A 4 byte array in little endian format</returns>
        public static byte[] ToLittleEndianByteArray(this uint value)
        {
            var bytes = new byte[4];

            // 0x12345678 gives {0x78,0x56,0x34,0x12}.
            bytes[0] = (byte)(value & 0xFF);
            bytes[1] = (byte)((value >> 8) & 0xFF);
            bytes[2] = (byte)((value >> 16) & 0xFF);
            bytes[3] = (byte)((value >> 24) & 0xFF);

            return bytes;
        }

        public static byte ToByte(this bool value)
        {
            return value ? (byte)1 : (byte)0;
        }

        /// <summary>
        /// Converts a big endian byte array to a 4 byte unsigned int
        /// </summary>
        /// <param name="bigEndianBytes">A maximum of 4 bytes in big endian format</param>
        /// <returns>an unsigned int based on the input array of bytes</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="bigEndianBytes"/> is either zero or greater than 4</exception>
        public static uint ToUInt(this byte[] bigEndianBytes)
        {
            // One to four bytes are accepted; fewer than four are read as the low-order bytes, so
            // {0x01,0x02} gives 0x0102.
            if (bigEndianBytes.Length == 0 || bigEndianBytes.Length > 4)
            {
                throw new ArgumentOutOfRangeException("bigEndianBytes", bigEndianBytes.Length == 0 ? Strings.EmptyBytesInBigEndianArrayArgumentEx : Strings.TooManyBytesInBigEndianArrayArgumentEx);
            }

            uint value = 0;

            // The first byte gets the largest shift, (length - 1) * 8, and each later byte 8 less,
            // ending at 0.
            for (int i = 0, shift = (bigEndianBytes.Length -1) * 8; (i < bigEndianBytes.Length); ++i, shift -= 8)
            {
                var byteValue = bigEndianBytes[i];

                value += (uint)byteValue << shift;
            }

            return value;
        }

        /// <summary>
        /// Converts a big endian byte array to a 2 byte unsigned short
        /// </summary>
        /// <param name="bigEndianBytes">A maximum of 2 bytes in big endian format</param>
        /// <returns>an unsigned short int based on the input array of bytes</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="bigEndianBytes"/> is either zero or greater than 2</exception>
        public static ushort ToUShort(this byte[] bigEndianBytes)
        {
            if (bigEndianBytes.Length == 0 || bigEndianBytes.Length > 2)
            {
                throw new ArgumentOutOfRangeException("bigEndianBytes", bigEndianBytes.Length == 0 ? Strings.EmptyBytesInBigEndianArrayArgumentEx : Strings.TooManyBytesInBigEndianArrayArgumentEx);
            }

            // Two bytes at most, so the uint result always fits in a ushort without loss.
            return (ushort)bigEndianBytes.ToUInt();
        }

        /// <summary>
        /// Converts a big endian byte array to a 2 byte signed short
        /// </summary>
        /// <param name="bigEndianBytes">A maximum of 2 bytes in big endian format</param>
        /// <returns>a short based on the input array of bytes</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="bigEndianBytes"/> is either zero or greater than 2</exception>
        public static short ToShort(this byte[] bigEndianBytes)
        {
            if (bigEndianBytes.Length == 0 || bigEndianBytes.Length > 2)
            {
                throw new ArgumentOutOfRangeException("bigEndianBytes", bigEndianBytes.Length == 0 ? Strings.EmptyBytesInBigEndianArrayArgumentEx : Strings.TooManyBytesInBigEndianArrayArgumentEx);
            }

            // The cast reads bit 15 as the sign, so {0xFF,0xFE} gives 65534 from ToUInt and then
            // -2.
            return (short)bigEndianBytes.ToUInt();
        }
    }
}
