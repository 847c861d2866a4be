/*
 * Covers the string helpers: natural ordering, truncation to a pixel width measured with
 * System.Drawing, upper-casing the first letter, and the input checks and whitespace extensions.
 */
using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace Utility.Tests
{
    public class TextTests
    {
        [Fact]
        public void NaturalOrderComparesNumbersByValue()
        {
            var names = new List<string> { "file10", "file2", "File1" };
            names.Sort(new NaturalStringComparer());
            // Digit runs compare as numbers, so file2 sorts before file10 even though '1' comes
            // before '2' character by character.
            Assert.Equal(new[] { "File1", "file2", "file10" }, names);
        }

        [Fact]
        public void TruncateFitsTextToAWidth()
        {
            using (var bitmap = new Bitmap(10, 10))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 10))
            {
                // The width of the whole text is the budget, so nothing is cut at that width. At
                // half the width the text ends in "...", the kept part is a prefix of the
                // original, and the measured result stays within half plus one pixel.
                var width = (int)graphics.MeasureString("Hello world", font).Width;
                Assert.Equal("Hello world", Utility.String.Truncate("Hello world", graphics, font, width));

                var cut = Utility.String.Truncate("Hello world", graphics, font, width / 2);
                Assert.EndsWith("...", cut);
                Assert.StartsWith(cut.Substring(0, cut.Length - 3), "Hello world");
                Assert.True(graphics.MeasureString(cut, font).Width < width / 2 + 1);

                // Even with a 1-pixel width, the suffix " (2)" is kept after the ellipsis and one
                // leading letter remains.
                Assert.Equal("R... (2)", Utility.String.Truncate("Report", graphics, font, 1, " (2)"));
            }
        }

        [Fact]
        public void FirstLetterGoesUpper()
        {
            Assert.Equal("HELLO", "hELLO".ToUpperFirstLetter());
            Assert.Equal(string.Empty, string.Empty.ToUpperFirstLetter());
            Assert.Equal(string.Empty, ((string)null).ToUpperFirstLetter());
        }

        [Fact]
        public void UserInputIsChecked()
        {
            Assert.True("x".IsProperString());
            Assert.False(((string)null).IsProperString());
            Assert.True("Über".IsProperWord());
            Assert.False("it's".IsProperWord());
            Assert.True("0".IsProperNumber());
            Assert.True("120".IsProperNumber());
            // Leading zeros and a minus sign are rejected, while a lone "0" passes.
            Assert.False("007".IsProperNumber());
            Assert.False("-1".IsProperNumber());
            Assert.True("AB_1 @x".CouldBeProperConfigurationCode());
            Assert.False("a-b".CouldBeProperConfigurationCode());
            Assert.False(string.Empty.CouldBeProperConfigurationCode());
            // TrimToContent trims the ends and collapses inner whitespace runs to one space, while
            // RemoveAllWhiteSpaces drops every whitespace character.
            Assert.Equal("a b", " a \t b\n ".TrimToContent());
            Assert.Equal("ab", " a \t b ".RemoveAllWhiteSpaces());
        }
    }
}
