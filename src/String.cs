using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Utility
{
	/// <summary>
	/// Static class String is a collection of utility functions that support general string manipulation
	/// </summary>
	public static class String
	{
		/// <summary>
		/// Caps the number of missing ancestor directories GetDirectoryOfFullPath will climb before
		/// giving up with an ArgumentException.
		/// </summary>
		private const int MaximumPathDepth = 260;

		/// <summary>
		/// Will truncate a strings by calculating its length using the pased in font and graphics values, if the supplied string is 
		/// greater than width.  The default name used to truncate the string is ellipses (...) However, you can pass in a suffix mark to 
		/// be used.
		/// </summary>
		/// <param name="inputString">Value string to truncate</param>
		/// <param name="g">Graphics object - used to calculate the length of the sring based on the font and graphics passed in.</param>
		/// <param name="font">Font object - used to calucalte the length of the string based on the font.</param>
		/// <param name="width">Int value - length of object to compare string length</param>
		/// <returns>string truncated to fit within width with ellipses</returns>
		public static string Truncate(string inputString, Graphics g, Font font, int width)
		{
			return Truncate(inputString, g, font, width, null);
		}

		/// <summary>
		/// Will truncate a string by calculating its length using the pased in font and graphics values, if the supplied string is 
		/// greater than width.  The default name used to truncate the string is ellipses (...) However, you can pass in a suffix mark to 
		/// be used.
		/// </summary>
		/// <param name="inputString">Value string to truncate</param>
		/// <param name="g">Graphics object - used to calculate the length of the sring based on the font and graphics passed in.</param>
		/// <param name="font">Font object - used to calucalte the length of the string based on the font.</param>
		/// <param name="width">Int value - length of object to compare string length</param>
		/// <param name="suffix">Suffix value to add to inputString</param>
		/// <returns>string truncated to fit within width</returns>
		public static string Truncate(string inputString, Graphics g, Font font, int width, string suffix)
		{
			string output;

			// A null suffix means the text is measured on its own; any other suffix, even an empty
			// one, is appended before the first measurement.
			if (suffix == null)
				output = inputString;
			else
				output = (inputString + suffix);

			// MeasureString returns a float width that is cut down to an int, so a string 100.9
			// pixels wide counts as 100 and fits a width of 100.
			SizeF MeasureSize = g.MeasureString(output, font);
			int size = (int)MeasureSize.Width;
			if (size <= width)
				return output;
			else
			{
				// The ellipsis always goes before the caller's suffix, so "Report" with suffix "
				// (2)" shortens to something like "Rep... (2)".
				string suffix2 = "..." + suffix;
				// Drops one character at a time from the end and re-measures each candidate, so
				// the cost grows with the input length. An empty input skips the loop.
				for (int length = inputString.Length; length >= 1; length--)
				{
					output = inputString.Substring(0, length) + suffix2;
					MeasureSize = g.MeasureString(output, font);
					size = (int)MeasureSize.Width;
					if (size <= width)
						return output;
				}
				// When even one character plus the ellipsis is too wide, the one-character version
				// is returned and it overflows width. An empty input returns just the ellipsis and
				// suffix.
				return output;
			}
		}

        /// <summary>
        /// Method to validate that a provided filepath is valid.
        /// </summary>
        /// <param name="filepath">String containing filepath to validate.</param>
        /// <returns>Boolean representing if the provided filepath is valid.</returns>
        public static bool IsValidFilePath(this string filePath)
        {
            DirectorySecurity security = null;
            AuthorizationRuleCollection rules = null;
            bool result = false;
            try
            {
                // An empty or malformed path makes FileInfo throw; the catch blocks below turn
                // that into false.
                FileInfo fileInfo = new FileInfo(filePath);
                if (fileInfo.Exists)
                {
                    // Attributes reads as -1 when the file system could not supply them; in that
                    // case the file is not treated as read-only.
                    if ((int)fileInfo.Attributes != -1 && (fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
                else if ((int)fileInfo.Attributes != -1 && (fileInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    result = false;
                }
                else
                {
                    // For a file that does not exist yet, the access rules come from the nearest
                    // existing ancestor directory.
                    DirectoryInfo di = GetDirectoryOfFullPath(fileInfo.Directory);
                    security = di.GetAccessControl(AccessControlSections.Access);
                    rules = security.GetAccessRules(true, true, typeof(SecurityIdentifier));
                    // Rules come in the order Windows weighs them, explicit deny rules first, so
                    // the first rule for the current user that covers the needed right decides.
                    // Any rule that is not a FileSystemAccessRule is skipped.
                    foreach (AuthorizationRule rule in rules)
                    {
                        if (EvaluateRule(rule, di, fileInfo))
                        {
                            result = ((FileSystemAccessRule)rule).AccessControlType == AccessControlType.Allow;
                            break;
                        }
                    }
                }
            }
            catch (ArgumentNullException)
            {
                result = false;
            }
            catch (ArgumentException)
            {
                result = false;
            }
            catch (PathTooLongException)
            {
                result = false;
            }
            catch (NotSupportedException)
            {
                result = false;
            }
            catch (SecurityException)
            {
                result = false;
            }
            catch (UnauthorizedAccessException)
            {
                result = false;
            }

            // Exceptions other than the six caught above, such as IOException, reach the caller.
            return result;
        }

        /// <summary>
        /// Method to return a string with the first letter changed to uppercase.
        /// </summary>
        /// <param name="value">String to parse.</param>
        /// <returns>String in which the first letter has been changed to uppercase.</returns>
        public static string ToUpperFirstLetter(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            // Only the first character changes; the rest keep their case. char.ToUpper uses the
            // current culture.
            char[] letters = value.ToCharArray();
            letters[0] = char.ToUpper(letters[0]);
            return new string(letters);
        }

        /// <summary>
        /// Method to evaluate a rule that is returned from the directory.
        /// </summary>
        /// <param name="rule">AuthorizationRule to evaluate.</param>
        /// <param name="di">DirectoryInfo containing rule.</param>
        /// <param name="fileInfo">FileInfo object containing filepath.</param>
        /// <returns>Boolean representing if the rule is for the current user and covers the needed right.</returns>
        static private bool EvaluateRule(AuthorizationRule rule, DirectoryInfo di, FileInfo fileInfo)
        {
            FileSystemAccessRule fsAccessRule = rule as FileSystemAccessRule;
            using (WindowsIdentity user = WindowsIdentity.GetCurrent())
            {
                // A rule for another account or a group the user is not in has no say.
                if (fsAccessRule == null || !(fsAccessRule.IdentityReference.Equals(user.User) || user.Groups.Contains(fsAccessRule.IdentityReference)))
                {
                    return false;
                }
            }
            FileSystemRights fileSystemRights = 0;
            // When the file's own directory exists, the file can be created directly, so
            // CreateFiles is needed. Otherwise the missing folders must be created first, so
            // CreateDirectories is needed on the ancestor.
            if (di.FullName == fileInfo.DirectoryName)
            {
                fileSystemRights = FileSystemRights.CreateFiles;
            }
            else
            {
                fileSystemRights = FileSystemRights.CreateDirectories;
            }
            // A rights value of -1 is taken as every right, so the rule covers the needed one.
            if ((int)fsAccessRule.FileSystemRights != -1)
            {
                // Every bit of the needed right must be present in the rule; a partial overlap
                // does not count.
                return (fsAccessRule.FileSystemRights & fileSystemRights) == fileSystemRights;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Method to get the nearest existing directory at or above the provided directory.
        /// </summary>
        /// <param name="subDirectoryInfo">DirectoryInfo object to parse for higher level directory.</param>
        /// <returns>DirectoryInfo object of the nearest existing directory.</returns>
        static private DirectoryInfo GetDirectoryOfFullPath(DirectoryInfo subDirectoryInfo)
        {
            if (subDirectoryInfo == null)
            {
                throw new ArgumentNullException("subDirectoryInfo", "The subDirectoryInfo parameter is null and cannot be verified.");
            }
            if (subDirectoryInfo.Exists)
            {
                return subDirectoryInfo;
            }
            // A root directory that does not exist has no parent, and the method throws rather
            // than returning null.
            DirectoryInfo parentDirectory = subDirectoryInfo.Parent;
            if (parentDirectory == null)
            {
                throw new ArgumentException("The directory at filepath " + subDirectoryInfo.FullName + " does not have a parent.", "subDirectoryInfo");
            }
            int lengthOfPath = 0;
            // Walks up one level per pass until it reaches an existing directory. It throws when
            // it passes the root or after MaximumPathDepth steps.
            while (!parentDirectory.Exists)
            {
                lengthOfPath = lengthOfPath + 1;
                if (lengthOfPath > MaximumPathDepth)
                {
                    throw new ArgumentException("Exceeded maximum path.", "subDirectoryInfo");
                }
                parentDirectory = parentDirectory.Parent;
                if (parentDirectory == null)
                {
                    throw new ArgumentException("The directory at filepath " + subDirectoryInfo.FullName + " does not have a parent.", "subDirectoryInfo");
                }
            }
            return parentDirectory;
        }
	}
}
