using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

/// <summary>
/// This class provides support for loading embedded dlls that are required by the Essentials assembly.
/// Calling EnableDynamicLoadingForDlls() with the correct parameters prior to any calls to the Essentials DLL
/// will allow the Essentials DLL to be self contained in the one DLL file.
/// </summary>
namespace Utility
{
    public static class AssemblyLoading
    {
        /// <summary>
        /// This API sets up handling to load embedded dlls that are listed in the "dlls" file list.
        /// </summary>
        /// <param name="assemblyToLoadFrom">
        /// This is the assembly that is the original caller to the API. We need this assembly as the source for loading the embedded resource dlls.
        /// For example, in the Essentials Sample App, this is your application.
        /// </param>
        /// <param name="dlls">
        /// This is the list of dlls to listen for when determining which assemblies is attempting to load. If not found, this class silently ignores the assembly load.
        /// For example,, in the Essentials Sample App, this are the 3rd party nuget dlls as well as any referenced (3rd party) libraries as these are not in the debug folder.
        /// </param>
        /// <param name="embeddedResourcePrefix">
        /// This is the prefix for the embedded resource, e.g. in the Essentials Sample App, this is "Essentials_Sample.NugetDlls." followed by the dll
        /// to the full string is specified as "Essentials_Sample.NugetDlls.Microsoft.WindowsAzure.Management.ServiceBus.dll"
        /// </param>
        public static void EnableDynamicLoadingForDlls(Assembly assemblyToLoadFrom, List<string> dlls, string embeddedResourcePrefix)
        {
            // Each call adds one more handler, and the runtime raises it only after normal probing
            // fails to find an assembly.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                try
                {
                    // args.Name is a full display name like "Name, Version=..., Culture=..."; only
                    // the simple name before the first comma is matched, case-sensitively, against
                    // dlls.
                    if (dlls.Contains(args.Name.Split(',')[0]))
                    {
                        // The resource name is prefix + "." + simple name + ".dll", so the prefix
                        // is passed without a trailing dot.
                        var assemblyName = embeddedResourcePrefix + "." + args.Name.Split(',')[0] + ".dll";

                        using(var assemblyStream = assemblyToLoadFrom.GetManifestResourceStream(assemblyName))
                        { 
                            // A missing resource returns null so resolution goes on to other
                            // handlers or fails as usual.
                            return assemblyStream != null ? Assembly.Load(ConvertStreamToByteArray(assemblyStream)) : null;
                        }
                    }
                    // Assemblies not in dlls are left to other handlers.
                    return null;
                }
                catch(Exception e) 
                {
                    // Errors are written to the console and swallowed; an exception escaping the
                    // handler would replace the normal load failure.
                    Console.WriteLine(string.Format(Strings.LoadingOfAssemblyInAssemblyLoadingFailed, args.Name), e);
                    return null;
                }
            };
        }

        /// <summary>
        /// This converts a stream to a bytearray so we can load the DLL from the byte array instead of the stream
        /// </summary>
        /// <param name="input">The non/string stream object containing the Dll</param>
        /// <returns>The byte array that contains the data for a Dll</returns>
        private static byte[] ConvertStreamToByteArray(Stream input)
        {
            byte[] array;
            byte[] buffer = new byte[0x2000];
            // When the length is known the buffer is sized once up front; otherwise it grows while
            // copying.
            using (MemoryStream output = new MemoryStream(input.CanSeek ? ((int)input.Length) : 0))
            {
                int bytesRead;
                // The loop reads until Read returns 0, because one Read may return fewer bytes
                // than asked.
                while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, bytesRead);
                }
                array = output.ToArray();
            }
            return array;
        }
    }
}
