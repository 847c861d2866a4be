/*
 * Prints what AssemblyInfo gives about this program from the attributes above, namely product,
 * title, version, build time, trial end, GUID, data folder and three flags. It also prints
 * SystemInfo's description of the machine. Then it reports each dongle with the chosen vendor and
 * product id that comes or goes, until a line is entered. When the time bomb is set and the trial
 * is over, it stops before the dongle part with exit code 1.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using Utility;
using Utility.AssemblyInfoAttributes;
using Utility.IO;

[assembly: AssemblyTitle("Utility example")]
[assembly: AssemblyProduct("UtilityExample")]
[assembly: AssemblyVersion("1.2.3.4")]
[assembly: Guid("5d0f3c1e-8a4b-4c1d-9f6e-2b7a0c9e4d31")]
[assembly: Profile("Demo")]
[assembly: SimpleVersionMajor(1)]
[assembly: SimpleVersionMinor(2)]
[assembly: SimpleVersionMicro(3)]
[assembly: SimpleVersionUpdate(4)]
[assembly: Updater(false)]
[assembly: TimeBomb(true)]
[assembly: UserSoftwareKey(false)]

namespace Example
{
    /// <summary>
    /// Prints what the library tells of this program and this machine, then reports each Zigbee
    /// dongle of the given vendor and product id (hex) that is inserted or removed.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var version = AssemblyInfo.GetApplicationVersionSimple();
            Console.WriteLine("Product: {0}", AssemblyInfo.GetProductName());
            Console.WriteLine("Title: {0}", AssemblyInfo.GetApplicationTitle());
            Console.WriteLine("Version: {0}.{1}.{2}.{3} ({4})", version.Major, version.Minor, version.Micro, version.Update, AssemblyInfo.GetApplicationVersionFull());
            Console.WriteLine("Built: {0}", AssemblyInfo.GetBuildDateTime(Assembly.GetEntryAssembly()));
            Console.WriteLine("End of trial: {0}", AssemblyInfo.EndOfTrialPeriod());
            Console.WriteLine("GUID: {0}", AssemblyInfo.GetGuid());
            Console.WriteLine("Data folder: {0}", AssemblyInfo.GetApplicationDataPathWithApplicationSpecificHash());
            Console.WriteLine("Updater: {0}, time bomb: {1}, user software key: {2}", AssemblyInfo.GetUpdaterFlag(), AssemblyInfo.GetTimeBomb(), AssemblyInfo.GetUserSoftwareKey());
            // TimeBomb(true) above makes this check live, so this program exits with 1 once
            // WithinTrialPeriod turns false.
            if (AssemblyInfo.GetTimeBomb() && !AssemblyInfo.WithinTrialPeriod())
            {
                Console.WriteLine("The trial period has ended.");
                return 1;
            }

            Console.WriteLine(SystemInfo.FullSystemInfo);

            // The ids are read as hex without a prefix: "10C4" gives 0x10C4. A "0x" prefix or a
            // non-hex digit makes Parse throw FormatException, and more than FFFF throws
            // OverflowException.
            var vendorId = args.Length > 0 ? ushort.Parse(args[0], NumberStyles.HexNumber) : (ushort)0x10C4;
            var productId = args.Length > 1 ? ushort.Parse(args[1], NumberStyles.HexNumber) : (ushort)0x8A2A;
            // Disposing the detector at the end of the block ends the reports.
            using (var detector = new ZigbeeUsbDeviceDetector(vendorId, productId))
            {
                detector.UsbDeviceInserted += (sender, e) => Console.WriteLine("Dongle inserted: {0}, serial number {1}", e.UsbDevice.Name, e.UsbDevice.SerialNumber);
                // The ?. lets a removal whose UsbDevice is null print an empty serial number
                // instead of throwing.
                detector.UsbDeviceRemoved += (sender, e) => Console.WriteLine("Dongle removed: serial number {0}", e.UsbDevice?.SerialNumber);
                Console.WriteLine("Watching for dongles {0} {1}; enter a line to stop.", detector.VendorIdAsString, detector.ProductIdAsString);
                // Events are only reported while this call blocks. Any line, or the end of input,
                // returns and leaves the block.
                Console.ReadLine();
            }
            return 0;
        }
    }
}
