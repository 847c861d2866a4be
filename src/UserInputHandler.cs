using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Utility
{
	/// <summary>
	/// Static class to contain methods for convenience checks on user input.
	/// </summary>
	public static class UserInputHandler
	{
		/// <summary>
		/// Method to check that a string is neither null nor empty.
		/// </summary>
		/// <param name="stringToCheck">String to check.</param>
		/// <returns>Boolean if the string has content.</returns>
		public static bool IsProperString(this string stringToCheck)
		{
			return !string.IsNullOrEmpty(stringToCheck);
		}

		/// <summary>
		/// Method to return if a string could potentially be a proper word
		/// </summary>
		/// <param name="stringToCheck">String to check if it could be proper word</param>
		/// <returns>boolean if it could be a proper word</returns>
		public static bool IsProperWord(this string stringToCheck)
		{
            // char.IsLetter accepts any Unicode letter, so accented and non-Latin words pass.
            // Spaces, hyphens and apostrophes fail.
            return IsProperString(stringToCheck) && stringToCheck.All(char.IsLetter);
		}

		/// <summary>
		/// Method to return if a passed in string could be a proper Number
		/// </summary>
		/// <param name="stringToCheck">String to Check if its a proper number</param>
		/// <returns>Boolean if its a Proper Number</returns>
		public static bool IsProperNumber(this string stringToCheck)
		{
            // Accepts only non-negative whole numbers without signs. A leading zero is refused
            // except for "0" itself, so "0" passes and "007" fails. There is no length limit, so
            // the value may not fit an int.
            if (IsProperString(stringToCheck) && stringToCheck.All(char.IsDigit) && (stringToCheck.Length <= 1 || !stringToCheck.First().Equals('0')))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

        /// <summary>
        /// Method to return if a string could be a proper configuration code
        /// </summary>
        /// <param name="stringToCheck">String to Check if its a proper number</param>
        /// <returns>Boolean if its a Proper Number</returns>
        public static bool CouldBeProperConfigurationCode(this string stringToCheck)
        {
            // Besides letters and digits, this allows space, underscore and '@'.
            return IsProperString(stringToCheck) && 
                stringToCheck.All(c => char.IsLetterOrDigit(c) || 
                c == ' ' || c == '_' || c == '@');
        }

        /// <summary>
        /// Method to trim the leading and tailing spaces of a string, as well as trim any internal character spaces.
        /// </summary>
        /// <param name="stringToTrim">Thest to trim.</param>
        /// <returns>Text string that has had all leading and trailing spaces, as well as internal spaces, removed.</returns>
        public static string TrimToContent(this string stringToTrim)
        {
            // Collapses any run of whitespace, including tabs and line breaks, into one space, so
            // " a \t b " becomes "a b". A null input throws.
            return Regex.Replace(stringToTrim.Trim(), @"\s+", " ");
        }

        /// <summary>
        /// Method to remove all spaces within a string, as well as removing leading/trailing spaces.
        /// </summary>
        /// <param name="stringToTrim">String to parse</param>
        public static string RemoveAllWhiteSpaces(this string stringToTrim)
        {
            // Trimming first does not change the result, since every whitespace run is removed
            // anyway.
            return Regex.Replace(stringToTrim.TrimToContent(), @"\s+", string.Empty);
        }
	}
}
