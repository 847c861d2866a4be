/*
 * Starts a file through the operating system after checking that it exists. It also builds a
 * testing-resources path under the common application data folder, nested under the entry
 * assembly's title.
 */
using System;
using System.IO;
using System.Reflection;

namespace Utility
{
    public static class Process
    {
        public static void StartProcess(string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException("Could not find file ", path);

            System.Diagnostics.Process.Start(path);
        }

        public static string GetDebugLocation()
        {
            string path = @"Binaries\Debug\TestingResources";

            string basePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), true);

            if (attributes.Length > 0)
            {
                string projectName = ((AssemblyTitleAttribute) attributes[0]).Title;
                if (projectName.Length > 0)
                {
                    // For the title App, this gives
                    // CommonApplicationData\App\Binaries\Debug\TestingResources. With no title,
                    // the bare common folder is returned.
                    basePath = Path.Combine(Path.Combine(basePath, projectName), path);
                }
            }
            return basePath;
        }
    }

}
