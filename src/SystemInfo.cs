using System;
using System.Globalization;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Management;
using System.Threading;
using System.Security.Principal;
using LibUsbDotNet.LudnMonoLibUsb;
using Microsoft.Win32.SafeHandles;
using Utility;

namespace Utility
{
    /// <summary>
    /// Static class SystemInfo containing functions to dump system information.
    /// </summary>
    public static class SystemInfo
    {
        /// <summary>
        /// Property containing full system info
        /// </summary>
        public static string FullSystemInfo
        {
            get
            {
                // The WMI query and the administrator check run every time this property is read.
                // Nothing is cached.
                string systemInfo = string.Format(Strings.FullSystemInfo, OperatingSystemName, ComputerName, AssemblyInfo.GetAssemblyLocation(),  (RunningAsAdministrator) ? Strings.True : Strings.False);
                // The machine details and the culture summary are joined with a Windows line
                // break.
                return string.Format("{0}\r\n{1}", systemInfo, CultureInfoSummary);
            }
        }

        /// <summary>
        /// Property to return the computer name of the computer as a string.
        /// </summary>
        public static string ComputerName
        {
            get
            {
                return SystemInformation.ComputerName;
            }
        }

        /// <summary>
        /// Property containing a string parsed of the current operating system name.
        /// </summary>
        public static string OperatingSystemName
        {
            get
            {
                string result = string.Empty;
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
                {
                    // Only the first Win32_OperatingSystem instance is used. If the query returns
                    // none, the result stays empty.
                    foreach (ManagementObject os in searcher.Get())
                    {
                        // A null Caption property would throw here.
                        result = os["Caption"].ToString().Trim();
                        break;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Property to return if the app is running as an administrator.
        /// </summary>
        public static bool RunningAsAdministrator
        {
            get
            {
                WindowsPrincipal principal = null;
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                // With no identity the user is reported as not an administrator rather than
                // causing an error.
                if (identity != null)
                {
                    principal = new WindowsPrincipal(identity);
                }
                else
                {
                    return false;
                }
                // Under UAC a filtered administrator token does not hold this role, so an elevated
                // process is needed for this to return true.
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// Property to return the culture info summary
        /// </summary>
        public static string CultureInfoSummary
        {
            get
            {
                CultureInfo ci = Thread.CurrentThread.CurrentCulture;
                // Reads the current thread's culture, so a thread started without copying the
                // culture can report different values.
                return string.Format(Strings.CultureInfoSummary, ci.DisplayName, ci.IetfLanguageTag, ci.DateTimeFormat.ShortDatePattern, (ci.TextInfo.IsRightToLeft) ? Strings.True : Strings.False, ci.NumberFormat.NumberDecimalSeparator);
            }
        }
    }
}
