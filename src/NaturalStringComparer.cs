/*
 * Compares strings case-insensitively, treating digit runs as numbers so that "file2" sorts before
 * "file10". When one lowered string is a prefix of the other, the shorter comes first. Otherwise
 * both are split into text and number parts that are compared pair by pair.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Utility
{
    public class NaturalStringComparer : IComparer<string>
    {
        private static readonly Regex _re = new Regex(@"(\d+)", RegexOptions.Compiled);

        public int Compare(string x, string y)
        {
            string left = string.IsNullOrEmpty(x) == false ? x.ToLower(CultureInfo.InvariantCulture) : string.Empty;
            string right = string.IsNullOrEmpty(y) == false ? y.ToLower(CultureInfo.InvariantCulture) : string.Empty;

            int cmp = string.Compare(left, 0, right, 0, Math.Min(left.Length, right.Length), StringComparison.Ordinal);
            if (cmp == 0)
            {
                if (left.Length == right.Length)
                    return 0;
                return left.Length < right.Length ? -1 : 1;
            }

            // The capture group keeps the digit runs among the split parts, so the numbers are
            // compared by value in the loop.
            string[] leftParts = _re.Split(left);
            string[] rightParts = _re.Split(right);
            int count = Math.Min(leftParts.Length, rightParts.Length);
            for (int i = 0; i < count; i++)
            {
                int result = ComparePart(leftParts[i], rightParts[i]);
                if (result != 0) return result;
            }
            // Equal parts fall back to the ordinal result: "a01" and "a1" split into equal parts,
            // yet "a0" sorts before "a1", so -1.
            return cmp;
        }

        private static int ComparePart(string x, string y)
        {
            int xval;
            int yval;
            // Digit runs too large for int fail to parse and are compared as text.
            bool xIsNum = int.TryParse(x, out xval);
            bool yIsNum = int.TryParse(y, out yval);
            if (xIsNum && yIsNum)
                return xval.CompareTo(yval);
            return string.Compare(x, y, StringComparison.Ordinal);
        }
    }
}
