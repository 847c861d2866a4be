/*
 * Holds a four-part version made of major, minor, micro and update integers. The constructor sets
 * them once, and after that they can only be read from outside the class. Two instances count as
 * equal when all four parts match.
 */
using System;

namespace Utility
{
    /// <summary>
    /// Simple version information for display purposes.
    /// </summary>
    public class SimpleVersion : IEquatable<SimpleVersion>
    {
        #region Constructor
        /// <summary>
        /// Values are stored exactly as given, with no range check, so negative numbers are kept.
        /// </summary>
        public SimpleVersion(int major, int minor, int micro, int update)
        {
            Major = major;
            Minor = minor;
            Micro = micro;
            Update = update;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Major version number.
        /// </summary>
        public int Major { get; private set; }

        /// <summary>
        /// Minor version number.
        /// </summary>
        public int Minor { get; private set; }

        /// <summary>
        /// Micro version number.
        /// </summary>
        public int Micro { get; private set; }

        /// <summary>
        /// Update version number.
        /// </summary>
        public int Update { get; private set; }
        #endregion Properties

        #region IEquatable<SimpleVersion> Members
        public bool Equals(SimpleVersion other)
        {
            // A null argument is never equal, and returning here keeps the later reads of its
            // properties from failing.
            if (other == null)
                return false;

            if (Major != other.Major)
                return false;
            else if (Minor != other.Minor)
                return false;
            else if (Micro != other.Micro)
                return false;
            else if (Update != other.Update)
                return false;
            else
                return true;
        }
        #endregion
    }
}
