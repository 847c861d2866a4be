using System;
using System.Linq;
using System.Text;
using Utility.AssemblyInfoAttributes;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;

namespace Utility
{
    public static class AssemblyInfo
    {
        #region Private constants
        const int TRIAL_PERIOD_MONTHS = 2; /* Time bomb months for trial period */
        #endregion Private constants

        #region Basic header data
        /// <summary>
        /// The file location of the entry assembly.
        /// </summary>
        public static string GetAssemblyLocation()
        {
            return Assembly.GetEntryAssembly().Location;
        }

        /// <summary>
        /// A PC folder to save application data (with application specific hash).
        /// </summary>
        public static string GetApplicationDataPathWithApplicationSpecificHash()
        {
            string path = string.Empty;
            Assembly assembly = Assembly.GetEntryAssembly();

            string filename = assembly.Location;

            using (var sha1 = System.Security.Cryptography.SHA1.Create())
            {
                if (sha1 != null)
                {
                    var bytes = System.Text.Encoding.UTF8.GetBytes(filename);
                    var computedHash = sha1.ComputeHash(bytes);

                    var hash = Conversion.ParseByteArrayToHexString(computedHash);

                    path = GetApplicationDataPath();
                    path = Path.Combine(path, hash);

                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
            }

            return path;
        }

        /// <summary>
        /// A PC folder to save application data.
        /// </summary>
        public static string GetApplicationDataPath()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); /* All users */

            /* Product */
            string product = string.Empty;
            object[] arrayProduct = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (arrayProduct.Length > 0)
            {
                product += ((AssemblyProductAttribute)arrayProduct[0]).Product;
            }
            /* Profile */
            object[] arrayProfile = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(ProfileAttribute), false);
            if (arrayProfile.Length > 0)
            {
                product += @"-" + ((ProfileAttribute)arrayProfile[0]).Profile;
            }

            /* A folder with a specific name */
            if (product.Length > 0)
            {
                path = Path.Combine(path, product);

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            else
            {
                throw new ApplicationException(@"Undefined product name attribute");
            }

            return path;
        }

        /// <summary>
        /// GUID.
        /// </summary>
        public static string GetGuid()
        {
            object[] arrayGuid = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
            if (arrayGuid.Length > 0)
            {
                return ((GuidAttribute)arrayGuid[0]).Value;
            }
            throw new ApplicationException(@"Undefined Guid attribute");
        }

        /// <summary>
        /// Product name.
        /// </summary>
        public static string GetProductName()
        {
            string product = string.Empty;
            object[] arrayProduct = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (arrayProduct.Length > 0)
            {
                product = ((AssemblyProductAttribute)arrayProduct[0]).Product;
            }

            if (product.Length > 0)
            {
                return product;
            }
            throw new ApplicationException(@"Undefined product name attribute");
        }

        /// <summary>
        /// Full application name.
        /// </summary>
        public static string GetApplicationTitle()
        {
            string title = string.Empty;
            object[] arrayTitles = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            if (arrayTitles.Length > 0)
            {
                title = ((AssemblyTitleAttribute)arrayTitles[0]).Title;
            }

            if (title.Length > 0)
            {
                return title;
            }
            throw new ApplicationException(@"Undefined title attribute");
        }
        #endregion Basic header data

        #region Version
        /// <summary>
        /// Returns the full version information.
        /// </summary>
        public static string GetApplicationVersionFull()
        {
            return Assembly.GetEntryAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Returns the simplified version information for display purposes.
        /// </summary>
        public static SimpleVersion GetApplicationVersionSimple()
        {
            /* Major */
            int major;
            object[] arrayMajor = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(SimpleVersionMajorAttribute), false);
            if (arrayMajor.Length > 0)
            {
                major = ((SimpleVersionMajorAttribute)arrayMajor[0]).SimpleVersionMajor;
            }
            else
            {
                throw new ApplicationException(@"Undefined simple version major attribute");
            }

            /* Minor */
            int minor;
            object[] arrayMinor = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(SimpleVersionMinorAttribute), false);
            if (arrayMinor.Length > 0)
            {
                minor = ((SimpleVersionMinorAttribute)arrayMinor[0]).SimpleVersionMinor;
            }
            else
            {
                throw new ApplicationException(@"Undefined simple version minor attribute");
            }

            /* Micro */
            int micro;
            object[] arrayMicro = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(SimpleVersionMicroAttribute), false);
            if (arrayMicro.Length > 0)
            {
                micro = ((SimpleVersionMicroAttribute)arrayMicro[0]).SimpleVersionMicro;
            }
            else
            {
                throw new ApplicationException(@"Undefined simple version micro attribute");
            }

            /* Update */
            int update;
            object[] arrayUpdate = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(SimpleVersionUpdateAttribute), false);
            if (arrayUpdate.Length > 0)
            {
                update = ((SimpleVersionUpdateAttribute)arrayUpdate[0]).SimpleVersionUpdate;
            }
            else
            {
                throw new ApplicationException(@"Undefined simple version update attribute");
            }

            return new SimpleVersion(major, minor, micro, update);
        }
        #endregion Version

        #region Special markers: updater, timebomb, key
        /// <summary>
        /// Returns True if the updater is installed.
        /// </summary>
        public static bool GetUpdaterFlag()
        {
            bool updaterFlag;

            object[] arrayUpdaterFlag = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(UpdaterAttribute), false);
            if (arrayUpdaterFlag.Length > 0)
            {
                updaterFlag = ((UpdaterAttribute)arrayUpdaterFlag[0]).Updater;
            }
            else
            {
                throw new ApplicationException(@"Undefined flag attribute for updater presence");
            }

            return updaterFlag;
        }

        /// <summary>
        /// Returns True if the program runs within a trial period.
        /// </summary>
        public static bool WithinTrialPeriod()
        {
            var present = DateTime.Now;
            bool withinTrialPeriod;

            withinTrialPeriod = present.CompareTo(EndOfTrialPeriod()) < 0;
            return withinTrialPeriod;
        }

        /// <summary>
        /// Returns the final date of the trial period.
        /// </summary>
        public static DateTime EndOfTrialPeriod()
        {
            var buildTime = GetBuildDateTime(Assembly.GetEntryAssembly());

            return buildTime.AddMonths(TRIAL_PERIOD_MONTHS);
        }

        /// <summary>
        /// Returns True if time bomb is present.
        /// </summary>
        public static bool GetTimeBomb()
        {
            bool timeBomb;

            object[] arrayTimeBomb = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(TimeBombAttribute), false);
            if (arrayTimeBomb.Length > 0)
            {
                timeBomb = ((TimeBombAttribute)arrayTimeBomb[0]).TimeBomb;
            }
            else
            {
                throw new ApplicationException(@"Undefined flag attribute for time bomb presence");
            }

            return timeBomb;
        }

        /// <summary>
        /// Returns True if a user should provide a software key.
        /// </summary>
        public static bool GetUserSoftwareKey()
        {
            bool userSoftwareKey;

            object[] arrayUserSoftwareKey = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(UserSoftwareKeyAttribute), false);
            if (arrayUserSoftwareKey.Length > 0)
            {
                userSoftwareKey = ((UserSoftwareKeyAttribute)arrayUserSoftwareKey[0]).UserSoftwareKey;
            }
            else
            {
                throw new ApplicationException(@"Undefined flag attribute for presence of user software key");
            }

            return userSoftwareKey;
        }
        #endregion Special markers: updater, timebomb, key

        #region Help functions
        /// <summary>
        /// Опубликовать данные из ресурса программы в файл на диске
        /// </summary>
        /// <param name="resourceName">Имя ресурса</param>
        /// <param name="filename">Имя получаемого на диске файла</param>
        public static void ExtractResourceToFile(string resourceName, string filename)
        {
            if (!File.Exists(filename))
            {
                using (Stream s = Assembly.GetCallingAssembly().GetManifestResourceStream(resourceName))
                {
                    // No file is made for a missing resource, so a later call can still write it.
                    if (s != null)
                    {
                        using (FileStream fs = new FileStream(filename, FileMode.Create))
                        {
                            byte[] b = new byte[s.Length];
                            int r = s.Read(b, 0, b.Length);
                            fs.Write(b, 0, r);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Получить время компиляции приложения
        /// </summary>
        public static DateTime GetBuildDateTime(Assembly assembly)
        {
            if (File.Exists(assembly.Location))
            {
                var buffer = new byte[Math.Max(Marshal.SizeOf(typeof(_IMAGE_FILE_HEADER)), 4)];
                using (var fileStream = new FileStream(assembly.Location, FileMode.Open, FileAccess.Read))
                {
                    fileStream.Position = 0x3C;
                    if (fileStream.Read(buffer, 0, 4) != 4)
                        return new DateTime();
                    fileStream.Position = BitConverter.ToUInt32(buffer, 0); // COFF header offset
                    if (fileStream.Read(buffer, 0, 4) != 4) // "PE\0\0"
                        return new DateTime();
                    if (fileStream.Read(buffer, 0, buffer.Length) != buffer.Length)
                        return new DateTime();
                }
                var pinnedBuffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                try
                {
                    var coffHeader = (_IMAGE_FILE_HEADER)Marshal.PtrToStructure(pinnedBuffer.AddrOfPinnedObject(), typeof(_IMAGE_FILE_HEADER));

                    return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1) + new TimeSpan(coffHeader.TimeDateStamp * TimeSpan.TicksPerSecond));
                }
                finally
                {
                    pinnedBuffer.Free();
                }
            }
            return new DateTime();
        }
        #endregion Help functions

        #region Private struct
        [StructLayout(LayoutKind.Sequential)]
        private struct _IMAGE_FILE_HEADER
        {
            public ushort Machine;
            public ushort NumberOfSections;
            public uint TimeDateStamp;
            public uint PointerToSymbolTable;
            public uint NumberOfSymbols;
            public ushort SizeOfOptionalHeader;
            public ushort Characteristics;
        }
        #endregion Private struct
    }
}
