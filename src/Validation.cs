using System;
using System.Data;
using System.Linq;

namespace Utility
{
	/// <summary>
	/// Static class validation with functions to validate user data input.
	/// </summary>
	public static class Validation
	{
		/// <summary>
		/// Overridden function to clip value within range min and max (inclusive)
		/// </summary>
		/// <param name="value">int value to be checked for range</param>
		/// <param name="min">min int value of where the range starts</param>
		/// <param name="max">max int value of where the range ends</param>
		/// <returns>an int within range min-max</returns>
		public static int Clip(int value, int min, int max)
		{
			// Equal bounds are allowed and return that bound.
			if (min > max)
				throw new ArgumentOutOfRangeException("min", "\"min\" should not be less than \"max\"");
			// With min 0 and max 10, a value of -5 gives 0 and a value of 12 gives 10.
			return Math.Min(max, Math.Max(min, value));
		}

		/// <summary>
		/// Overridden function to clip value within range min and max (inclusive)
		/// </summary>
		/// <param name="value">decimal value to be checked for range</param>
		/// <param name="min">min decimal value of where the range starts</param>
		/// <param name="max">max decimal value of where the range ends</param>
		/// <returns>an decimal within range min-max</returns>
		public static decimal Clip(decimal value, decimal min, decimal max)
		{
			if (min > max)
				throw new ArgumentOutOfRangeException("min", "\"min\" should not be less than \"max\"");
			return Math.Min(max, Math.Max(min, value));
		}

		/// <summary>
		/// Overridden function to clip value within range min and max (inclusive)
		/// </summary>
		/// <param name="value">double value to be checked for range</param>
		/// <param name="min">min double value of where the range starts</param>
		/// <param name="max">max double value of where the range ends</param>
		/// <returns>an double within range min-max</returns>
		public static double Clip(double value, double min, double max)
		{
			if (min > max)
				throw new ArgumentOutOfRangeException("min", "\"min\" should not be less than \"max\"");
			// Math.Max and Math.Min return NaN when either argument is NaN, so a NaN value passes
			// through unclipped.
			return Math.Min(max, Math.Max(min, value));
		}

        /// <summary>
        /// Static function to check of two DataTables contain the same data.
        /// </summary>
        /// <param name="dataTable1">First DataTable to compare.</param>
        /// <param name="dataTable2">Second DataTable to compare against.</param>
        /// <returns>Boolean representing if the DataTables contain the same data.</returns>
        public static bool DataTablesEqual(DataTable dataTable1, DataTable dataTable2)
        {
            // if there are a different number of rows, not identical.
            if (dataTable1.Rows.Count != dataTable2.Rows.Count)
                return false;
            // if there are a different number of columns, not identical.
            if (dataTable1.Columns.Count != dataTable2.Columns.Count)
                return false;
            // compare rows.
            for (int rowCounter = 0; rowCounter < dataTable1.Rows.Count; rowCounter++)
            {
                // Cells are compared positionally with Equals, so a boxed int 1 and a long 1
                // differ. Column names, types and row order must match by position. A null table
                // throws.
                if (!dataTable1.Rows[rowCounter].ItemArray.SequenceEqual(dataTable2.Rows[rowCounter].ItemArray))
                    return false;
            }
            // identical
            return true;
        }
    }
}
