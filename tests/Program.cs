/*
 * Calls each AssemblyInfo getter and Process.GetDebugLocation in turn and prints one line per
 * call. A getter that throws is reported by its exception type without stopping the calls after
 * it.
 */
using System;

namespace Utility.Tests
{
    internal static class Program
    {
        /// <summary>
        /// Prints what AssemblyInfo and Process give when this assembly is the entry program:
        /// "name=value", or "name!" and the exception's type.
        /// </summary>
        private static void Main()
        {
            Show("Title", AssemblyInfo.GetApplicationTitle);
            Show("Product", AssemblyInfo.GetProductName);
            Show("DataPath", AssemblyInfo.GetApplicationDataPath);
            Show("Guid", AssemblyInfo.GetGuid);
            Show("SimpleVersion", AssemblyInfo.GetApplicationVersionSimple);
            // These calls are wrapped in lambdas, unlike those above, so their results convert to
            // object. A method group converts to Func<object> only when it already returns a
            // reference type.
            Show("Updater", () => AssemblyInfo.GetUpdaterFlag());
            Show("TimeBomb", () => AssemblyInfo.GetTimeBomb());
            Show("UserSoftwareKey", () => AssemblyInfo.GetUserSoftwareKey());
            Show("DebugLocation", Process.GetDebugLocation);
        }

        private static void Show(string name, Func<object> call)
        {
            try
            {
                Console.WriteLine(name + "=" + call());
            }
            catch (Exception e)
            {
                Console.WriteLine(name + "!" + e.GetType().Name);
            }
        }
    }
}
