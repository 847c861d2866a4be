/*
 * Checks system information: the report printed by a child program, and the SystemInfo properties
 * read against WMI rows written to the stage. It also checks the culture summary built for the
 * current thread's culture.
 */
using System;
using System.Globalization;
using System.Threading;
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
                // The caption ends in a space that the expected line lacks, so the report trims
                // it, and the line must end in CRLF.
                stage.AddInstance("Win32_OperatingSystem", "Caption=Test OS 1.0 ");
                var info = stage.Run("Example.exe", out var exitCode);
                Assert.Equal(0, exitCode);
                Assert.Contains("Operating system: Test OS 1.0\r\n", info);
                Assert.Contains(Environment.MachineName, info);
                Assert.Contains(CultureInfo.CurrentCulture.DisplayName, info);
            }
        }

        [Fact]
        public void OperatingSystemNameComesFromWmi()
        {
            using (var stage = new Stage())
            {
                // While the instance file is empty the name is an empty string, not an error. Once
                // the row is added, the same property returns the new caption with both spaces
                // trimmed, so it is read afresh on each access.
                Assert.Equal(string.Empty, SystemInfo.OperatingSystemName);
                stage.AddInstance("Win32_OperatingSystem", "Caption= Test OS 2.0 ");
                Assert.Equal("Test OS 2.0", SystemInfo.OperatingSystemName);
                Assert.Equal(Environment.MachineName, SystemInfo.ComputerName);
            }
        }

        [Fact]
        public void CultureSummaryDescribesTheThreadsCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // fr-FR gives a day-first date and a comma separator, and ar-SA below is right to
                // left, so the summary follows the thread's culture at each read.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                var summary = SystemInfo.CultureInfoSummary;
                Assert.Contains("(fr-FR)", summary);
                Assert.Contains("Short date pattern: dd/MM/yyyy", summary);
                Assert.Contains("Right to left: No", summary);
                Assert.Contains("Decimal separator: ,", summary);

                Thread.CurrentThread.CurrentCulture = new CultureInfo("ar-SA");
                Assert.Contains("Right to left: Yes", SystemInfo.CultureInfoSummary);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
