namespace Utility
{
    /// <summary>
    /// AOC multi-channel features class
    /// </summary>
    public class AocMultiChannelFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// Is Aoc enabled or not
        /// </summary>
        public string Enabled { get { return "2U"; } }

        /// <summary>
        /// AOC multi-channel features ID
        /// </summary>
        public string FeatureId { get { return "8H_43"; } }

        /// <summary>
        /// Long name for AOC multi-channel features
        /// </summary>
        public string LongName { get { return "AOC8"; } }

        /// <summary>
        /// Short name for AOC multi-channel features
        /// </summary>
        public string ShortName { get { return "8H_35"; } }

        /// <summary>
        /// Number Of Active Channels
        /// </summary>
        public string NumberOfActiveChannels { get { return "8H_37"; } }

        /// <summary>
        /// Channels
        /// </summary>
        public string Channels { get { return "CN"; } }

        /// <summary>
        /// Light values
        /// </summary>
        public string Values { get { return "VL"; } }

        /// <summary>
        /// Current
        /// </summary>
        public string Current { get { return "CR"; } }
    }
}
