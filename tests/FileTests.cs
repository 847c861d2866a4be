/*
 * Exercises the file helpers. It checks the IsValidFilePath extension against files and folders in
 * a temporary Stage, checks that GrantEveryoneAccess tolerates paths that do not exist, and checks
 * that StartProcess runs an executable script or throws for a missing one.
 */
using System.IO;
using Xunit;

namespace Utility.Tests
{
    public class FileTests
    {
        [Fact]
        public void OnlyAWritableExistingFileIsAValidPath()
        {
            using (var stage = new Stage())
            {
                var file = Path.Combine(stage.Root, "settings.txt");
                File.WriteAllText(file, "x");
                Assert.True(file.IsValidFilePath());
                // A directory, an empty string and, below, a read-only file are all rejected, so
                // only an existing file that can be written passes.
                Assert.False(stage.Devices.IsValidFilePath());
                Assert.False(string.Empty.IsValidFilePath());

                File.SetAttributes(file, FileAttributes.ReadOnly);
                Assert.False(file.IsValidFilePath());
            }
        }

        [Fact]
        public void GrantEveryoneAccessIgnoresAMissingPath()
        {
            FilePermissions.GrantEveryoneAccess(null);
            // The test passes only if neither a null path nor a path under a missing folder
            // throws.
            FilePermissions.GrantEveryoneAccess(Path.Combine(Path.GetTempPath(), "no-such-folder", "no-such-file"));
        }

        [Fact]
        public void StartProcessRunsAFile()
        {
            using (var stage = new Stage())
            {
                var script = Path.Combine(stage.Root, "run.sh");
                // The script creates a file named after itself plus ".ran". chmod makes the script
                // executable, and since StartProcess is not awaited the test polls for that
                // marker.
                File.WriteAllText(script, "#!/bin/sh\ntouch \"$0.ran\"\n");
                System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
                Process.StartProcess(script);
                Assert.True(Stage.WaitFor(() => File.Exists(script + ".ran")));

                var missing = Path.Combine(stage.Root, "missing.sh");
                // The thrown exception's FileName must be exactly the path that was passed in.
                Assert.Equal(missing, Assert.Throws<FileNotFoundException>(() => Process.StartProcess(missing)).FileName);
            }
        }
    }
}
