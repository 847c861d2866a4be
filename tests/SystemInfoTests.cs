using System;
using System.Globalization;
using Xunit;

namespace Utility.Tests
{
    public class SystemInfoTests
    {
        [Fact]
        public void FullSystemInfoNamesTheSystemAndCulture()
        {
            using (var stage = new Stage())
            {
                stage.AddInstance("Win32_OperatingSystem", "Caption=Test OS 1.0 ");
                var info = stage.RunExample(out var exitCode);
                Assert.Equal(0, exitCode);
                Assert.Contains("Operating system: Test OS 1.0\r\n", info);
                Assert.Contains(Environment.MachineName, info);
                Assert.Contains(CultureInfo.CurrentCulture.DisplayName, info);
            }
        }
    }
}
