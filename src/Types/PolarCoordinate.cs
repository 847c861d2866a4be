/*
 * Holds an angle as degrees, minutes and seconds and converts it to decimal degrees, with the sign
 * carried only by the degrees.
 */
using System;

namespace Utility.Types
{
    public class PolarCoordinate
    {
        public PolarCoordinate(decimal degrees, decimal minutes, decimal seconds)
        {
            Degrees = degrees;
            Minutes = minutes;
            Seconds = seconds;
        }

        public decimal Degrees { get; set; }
        public decimal Minutes { get; set; }
        public decimal Seconds { get; set; }

        public decimal ToSingleDecimal()
        {
            if (Minutes < 0)
            {
                throw new InvalidOperationException("Minutes must not be negative.");
            }

            if (Seconds < 0)
            {
                throw new InvalidOperationException("Seconds must not be negative.");
            }

            // For negative degrees the minutes and seconds move the result away from zero too, so
            // -10° 30' 0" gives -10.5 rather than -9.5.
            if (Degrees < 0)
            {
                return Degrees - Minutes / 60 - Seconds / 3600;
            }
            return Degrees + Minutes / 60 + Seconds / 3600;
        }
    }
}
