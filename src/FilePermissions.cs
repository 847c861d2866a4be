/*
 * Adds an allow rule that gives the well-known world group full control of a file or directory,
 * and returns without change for an empty or nonexistent path.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Utility
{
    /// <summary>
    /// Class FilePermissions.
    /// </summary>
    public static class FilePermissions
    {
        /// <summary>
        /// Grants the everyone access to the file/directory.
        /// </summary>
        public static void GrantEveryoneAccess(string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath) || (!File.Exists(fullPath) && !Directory.Exists(fullPath))) return;
            var fInfo = new DirectoryInfo(fullPath);
            var dSecurity = fInfo.GetAccessControl();
            // The inherit flags pass the rule to child files and folders, but NoPropagateInherit
            // stops it at direct children.
            dSecurity.AddAccessRule(new FileSystemAccessRule(
               new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl,
               InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit,
               PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
            // Disk permissions change only when the edited descriptor is written back.
            fInfo.SetAccessControl(dSecurity);
        }
    }
}
