/*
 * Builds a throwaway folder under the temp path, holding a devices directory and an instance file
 * that starts empty, and publishes both paths through the USB_DEVICES_DIR and WMI_INSTANCES
 * environment variables. Tests add rows with AddInstance, plug or unplug device folders, run a
 * sibling program that gets the same variables, and poll with WaitFor. Dispose clears the
 * variables and deletes the tree. Because environment variables are process-wide, the assembly
 * attribute turns off parallel test runs so that two stages cannot overwrite each other's paths.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Utility.Tests
{
    /// <summary>
    /// A folder of USB device folders and a file of WMI instances that the stand-ins are pointed at.
    /// </summary>
    internal sealed class Stage : IDisposable
    {
        internal Stage()
        {
            // A new GUID in "N" form (32 hex digits, no dashes) gives each stage its own root.
            Root = Path.Combine(Path.GetTempPath(), "utility-tests-" + Guid.NewGuid().ToString("N"));
            Devices = Path.Combine(Root, "devices");
            Instances = Path.Combine(Root, "wmi.txt");
            Directory.CreateDirectory(Devices);
            File.WriteAllText(Instances, string.Empty);
            Environment.SetEnvironmentVariable("USB_DEVICES_DIR", Devices);
            Environment.SetEnvironmentVariable("WMI_INSTANCES", Instances);
        }

        internal string Root { get; }

        internal string Devices { get; }

        internal string Instances { get; }

        internal void AddInstance(string className, params string[] properties)
        {
            // Each instance is one tab-separated line: the class name followed by each
            // "Name=value" property.
            File.AppendAllText(Instances, className + "\t" + string.Join("\t", properties) + "\n");
        }

        /// <summary>
        /// Writes the device folder beside the watched one and moves it in whole.
        /// </summary>
        internal void Plug(string name, string vendor, string product, string serial)
        {
            var staged = Path.Combine(Root, name);
            Directory.CreateDirectory(staged);
            File.WriteAllText(Path.Combine(staged, "idVendor"), vendor + "\n");
            File.WriteAllText(Path.Combine(staged, "idProduct"), product + "\n");
            File.WriteAllText(Path.Combine(staged, "serial"), serial + "\n");
            File.WriteAllText(Path.Combine(staged, "product"), "Dongle " + serial + "\n");
            // Moving the finished folder in makes the device appear in Devices with all four files
            // already written.
            Directory.Move(staged, Path.Combine(Devices, name));
        }

        internal void Unplug(string name)
        {
            Directory.Delete(Path.Combine(Devices, name), true);
        }

        /// <summary>
        /// Runs a program built beside the tests, with standard input closed, and gives what it prints.
        /// </summary>
        internal string Run(string program, out int exitCode)
        {
            var start = new ProcessStartInfo("mono", program)
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            start.EnvironmentVariables["USB_DEVICES_DIR"] = Devices;
            start.EnvironmentVariables["WMI_INSTANCES"] = Instances;
            using (var process = System.Diagnostics.Process.Start(start))
            {
                // Closing stdin at once means a child that reads input sees end of stream instead
                // of waiting. Output is read to the end before WaitForExit, so a full pipe cannot
                // stall the child.
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                exitCode = process.ExitCode;
                return output;
            }
        }

        internal static bool WaitFor(Func<bool> condition)
        {
            // Polls every 50 ms. It returns true as soon as the condition holds, and false only
            // once the condition is still false after 10 seconds.
            var end = DateTime.UtcNow.AddSeconds(10);
            while (!condition())
            {
                if (DateTime.UtcNow > end) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("USB_DEVICES_DIR", null);
            Environment.SetEnvironmentVariable("WMI_INSTANCES", null);
            Directory.Delete(Root, true);
        }
    }
}
