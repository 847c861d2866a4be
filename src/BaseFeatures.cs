/*
 * Gives every feature class here a virtual extended short name that defaults to empty.
 */
namespace Utility
{
    public class BaseFeatures
    {
        /// <summary>
        /// Default feature.
        /// </summary>
        public virtual string OwpExtendedShortName
        {
            get
            {
                // None of these feature classes override this, so each returns an empty string.
                return string.Empty;
            }
        }
    }
}
