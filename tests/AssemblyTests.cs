/*
 * xUnit tests of AssemblyInfo and AssemblyLoading. One runs the example program and checks its
 * printout against the example's attributes. One runs the test assembly as a program and checks
 * which lookups fail. One extracts an embedded text file twice. One compiles two assemblies at run
 * time so that one is loaded from the other's resources. Each test works inside a Stage, disposed
 * when the test ends, whose Run gives a program's output and exit code, and Lines turns that
 * output into name and value pairs.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Microsoft.CSharp;
using Xunit;

namespace Utility.Tests
{
    public class AssemblyTests
    {
        private static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Keeps only the lines that hold the separator and splits each at its first occurrence.
        /// With ": ", the line "Updater: False, time bomb: True, user software key: False" gives
        /// the key "Updater" and the rest as its value. Two lines with the same key make
        /// ToDictionary throw ArgumentException.
        /// </summary>
        private static Dictionary<string, string> Lines(string output, string separator)
        {
            return output.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Where(line => line.Contains(separator))
                .ToDictionary(line => line.Substring(0, line.IndexOf(separator, StringComparison.Ordinal)), line => line.Substring(line.IndexOf(separator, StringComparison.Ordinal) + separator.Length));
        }

        [Fact]
        public void TheExampleReadsItsOwnAssemblyInformation()
        {
            using (var stage = new Stage())
            {
                var lines = Lines(stage.Run("Example.exe", out var exitCode), ": ");
                Assert.Equal(0, exitCode);
                // Example.exe is expected beside the test binaries, in the base directory.
                var location = Path.Combine(Folder, "Example.exe");
                Assert.Equal(location, lines["Assembly location"]);
                Assert.Equal("UtilityExample", lines["Product"]);
                Assert.Equal("Utility example", lines["Title"]);
                Assert.Equal("1.2.3.4 (1.2.3.4)", lines["Version"]);
                Assert.Equal("5d0f3c1e-8a4b-4c1d-9f6e-2b7a0c9e4d31", lines["GUID"]);
                Assert.Equal("False, time bomb: True, user software key: False", lines["Updater"]);

                // Parsed in the current culture, the same culture the example printed in. The
                // trial must end exactly two months after the build time.
                var built = DateTime.Parse(lines["Built"], CultureInfo.CurrentCulture);
                Assert.Equal(built.AddMonths(2), DateTime.Parse(lines["End of trial"], CultureInfo.CurrentCulture));
                Assert.Equal(built, AssemblyInfo.GetBuildDateTime(Assembly.LoadFrom(location)));
                // The build time must lie within an hour of the file's last write time.
                Assert.InRange(built, File.GetLastWriteTime(location).AddHours(-1), File.GetLastWriteTime(location).AddHours(1));

                // SHA-1 of the UTF-8 location as 40 upper-case hex digits, with the dashes
                // BitConverter puts between bytes removed. It sits under CommonApplicationData in
                // a folder named from Product and Profile, here UtilityExample-Demo.
                var hash = BitConverter.ToString(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(location))).Replace("-", string.Empty);
                var dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "UtilityExample-Demo", hash);
                Assert.Equal(dataFolder, lines["Data folder"]);
                // Asking for the path is expected to have created the folder.
                Assert.True(Directory.Exists(dataFolder));
            }
        }

        [Fact]
        public void AMissingAttributeIsAnApplicationException()
        {
            using (var stage = new Stage())
            {
                var output = stage.Run("Utility.Tests.exe", out var exitCode);
                // Values are printed as Name=Value and failures as Name!ExceptionType, so the same
                // output is read with two separators.
                var lines = Lines(output, "=");
                Assert.Equal(0, exitCode);
                Assert.Equal("Utility.Tests", lines["Title"]);
                var debug = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Utility.Tests", @"Binaries\Debug\TestingResources");
                Assert.Equal(debug, lines["DebugLocation"]);

                var failed = Lines(output, "!");
                // The seven lookups that must fail, in this order, and each with
                // ApplicationException.
                Assert.Equal(new[] { "Product", "DataPath", "Guid", "SimpleVersion", "Updater", "TimeBomb", "UserSoftwareKey" }, failed.Keys);
                Assert.All(failed.Values, type => Assert.Equal("ApplicationException", type));
            }
        }

        [Fact]
        public void ExtractResourceToFileWritesOnlyANewFile()
        {
            using (var stage = new Stage())
            {
                var path = Path.Combine(stage.Root, "greeting.txt");
                AssemblyInfo.ExtractResourceToFile("Utility.Tests.greeting.txt", path);
                Assert.Equal("Hello from a resource.\n", File.ReadAllText(path));

                File.WriteAllText(path, "kept");
                // A second extraction onto an existing file must leave that file unchanged.
                AssemblyInfo.ExtractResourceToFile("Utility.Tests.greeting.txt", path);
                Assert.Equal("kept", File.ReadAllText(path));
            }
        }

        [Fact]
        public void AnEmbeddedAssemblyLoadsWhenAskedForByName()
        {
            using (var stage = new Stage())
            {
                var library = Compile(Path.Combine(stage.Root, "Greeting.dll"), "public static class Greeting { public static string Hello() { return \"hello\"; } }");
                // The compiler names an embedded resource after its file, so this copy becomes the
                // resource "Embedded.Greeting.dll", matching the "Embedded" prefix passed below.
                var resource = Path.Combine(stage.Root, "Embedded.Greeting.dll");
                File.Copy(library, resource);
                // Once the compiled file is deleted, the embedded copy is the only source of the
                // assembly Greeting.
                File.Delete(library);
                var container = Compile(Path.Combine(stage.Root, "Container.dll"), "public class Container { }", resource);

                AssemblyLoading.EnableDynamicLoadingForDlls(Assembly.LoadFrom(container), new List<string> { "Greeting" }, "Embedded");
                var greeting = Assembly.Load("Greeting");
                Assert.Equal("hello", greeting.GetType("Greeting").GetMethod("Hello").Invoke(null, null));
                // NotEmbedded is not in the list of names, so loading it still fails the usual
                // way.
                Assert.Throws<FileNotFoundException>(() => Assembly.Load("NotEmbedded"));
            }
        }

        private static string Compile(string output, string source, params string[] resources)
        {
            var parameters = new CompilerParameters { OutputAssembly = output };
            parameters.EmbeddedResources.AddRange(resources);
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, source);
            // Errors also holds warnings, so a warning fails the test as well.
            Assert.Empty(result.Errors);
            return output;
        }
    }
}
