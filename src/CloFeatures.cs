namespace Utility
{
    /// <summary>
    /// CLO Features
    /// </summary>
    public class CloFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// Enabled
        /// </summary>
        public string Enabled { get { return "2U"; } }

        /// <summary>
        /// Values string for CLO
        /// </summary>
        public string Values { get { return "VL"; } }

        /// <summary>
        /// Feature ID
        /// </summary>
        public string FeatureId { get { return "8H_P"; } }

        /// <summary>
        /// Long name for CLO features.
        /// </summary>
        public string LongName { get { return "CLO"; } }

        /// <summary>
        /// Short Name for CloFeatures
        /// </summary>
        public string ShortName { get { return "8H_P"; } }
    }
}
