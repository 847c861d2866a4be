namespace Utility
{
    /// <summary>
    /// CLO Lite Features
    /// </summary>
    public class CloLiteFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// Enabled
        /// </summary>
        public string Enabled { get { return "2U"; } }

        /// <summary>
        /// Values string for CLO Lite
        /// </summary>
        public string Values { get { return "VL"; } }

        /// <summary>
        /// Feature ID
        /// </summary>
        public string FeatureId { get { return "8H_W"; } }

        /// <summary>
        /// Long name for CLO Lite features.
        /// </summary>
        public string LongName { get { return "CLO"; } }

        /// <summary>
        /// Short Name for CloLiteFeatures
        /// </summary>
        public string ShortName { get { return "8H_P"; } }

        /// <summary>
        /// Maximum Working Hours
        /// </summary>
        public string MaximumWorkingHours { get { return "8H_S"; } }

        /// <summary>
        /// Initial Power Level
        /// </summary>
        public string InitialPowerLevel { get { return "8H_K"; } }
    }
}
