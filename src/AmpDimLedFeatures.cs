namespace Utility
{
    /// <summary>
    /// AmpDim Led features class
    /// </summary>
    public class AmpDimLedFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// feature id
        /// </summary>
        public string FeatureId { get { return "8H_30"; } }

        /// <summary>
        /// AmpDim Led values.
        /// </summary>
        public string Values { get { return "VL"; } }

        /// <summary>
        /// AmpDim Led stop voltage.
        /// </summary>
        public string StopVoltage { get { return "8H_5"; } }

        /// <summary>
        /// AmpDim Led stop level.
        /// </summary>
        public string StopLevel { get { return "8H_6"; } }

        /// <summary>
        /// AmpDim Led start voltage.
        /// </summary>
        public string StartVoltage { get { return "8H_7"; } }

        /// <summary>
        /// AmpDim Led start level.
        /// </summary>
        public string StartLevel { get { return "8H_8"; } }

        /// <summary>
        /// Long name
        /// </summary>
        public string LongName { get { return "8H_29"; } }

        /// <summary>
        /// Short name
        /// </summary>
        public string ShortName { get { return "8H_29"; } }
    }
}
