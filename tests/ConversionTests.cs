using System;
using Xunit;

namespace Utility.Tests
{
    public class ConversionTests
    {
        [Fact]
        public void ErrorsCarryTheLibraryMessages()
        {
            var e = Assert.Throws<ArgumentException>(() => Conversion.ParseHexStringToByteArray(string.Empty));
            Assert.Equal("The hex string is empty.", e.Message);
        }
    }
}
