/*
 * Checks Validation.Clip for int, decimal and double values, and checks DataTablesEqual on small
 * tables built by the Table helper.
 */
using System;
using System.Data;
using Xunit;

namespace Utility.Tests
{
    public class ValidationTests
    {
        [Fact]
        public void ClipKeepsValuesWithinBounds()
        {
            Assert.Equal(3, Validation.Clip(5, 0, 3));
            Assert.Equal(0, Validation.Clip(-1, 0, 3));
            Assert.Equal(2, Validation.Clip(2, 0, 3));
            Assert.Equal(1m, Validation.Clip(1.5m, 0m, 1m));
            Assert.Equal(0.0, Validation.Clip(-0.5, 0.0, 1.0));

            // Bounds given in reverse order throw ArgumentOutOfRangeException, named "min" for the
            // int overload, rather than being swapped.
            Assert.Equal("min", Assert.Throws<ArgumentOutOfRangeException>(() => Validation.Clip(1, 3, 0)).ParamName);
            Assert.Throws<ArgumentOutOfRangeException>(() => Validation.Clip(1m, 3m, 0m));
            Assert.Throws<ArgumentOutOfRangeException>(() => Validation.Clip(1.0, 3.0, 0.0));
        }

        /// <summary>
        /// Reads the values as (id, name) pairs and adds one row per pair to a table with an int id
        /// column and a string name column.
        /// </summary>
        private static DataTable Table(params object[] values)
        {
            var table = new DataTable();
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("name", typeof(string));
            for (var i = 0; i < values.Length; i += 2)
            {
                table.Rows.Add(values[i], values[i + 1]);
            }
            return table;
        }

        [Fact]
        public void DataTablesAreEqualByContent()
        {
            Assert.True(Validation.DataTablesEqual(Table(1, "a", 2, "b"), Table(1, "a", 2, "b")));
            Assert.False(Validation.DataTablesEqual(Table(1, "a", 2, "b"), Table(1, "a", 2, "c")));
            // Tables count as different when any cell differs, when a row is missing, or when one
            // has an extra column, even with the same rows.
            Assert.False(Validation.DataTablesEqual(Table(1, "a", 2, "b"), Table(1, "a")));
            var wider = Table(1, "a");
            wider.Columns.Add("extra");
            Assert.False(Validation.DataTablesEqual(Table(1, "a"), wider));
        }
    }
}
