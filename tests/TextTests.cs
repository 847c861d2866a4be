using System.Collections.Generic;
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
            Assert.Equal(new[] { "File1", "file2", "file10" }, names);
        }
    }
}
