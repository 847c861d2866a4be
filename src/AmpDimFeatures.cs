namespace Utility
{
    /// <summary>
    /// AmpDim features class
    /// </summary>
    public class AmpDimFeatures : BaseFeatures, IFeatures
    {
        //AmpDim Features

        /// <summary>
        /// featureId
        /// </summary>
        public string FeatureId { get { return "8H_29"; } }

        /// <summary>
        /// AmpDim enabled.
        /// </summary>
        public string Enabled { get { return "2U"; } }

        /// <summary>
        /// AmpDim values.
        /// </summary>
        public string Values { get { return "VL"; } }

        /// <summary>
        /// AmpDim stop voltage.
        /// </summary>
        public string StopVoltage { get { return "8H_5"; } }

        /// <summary>
        /// AmpDim stop level.
        /// </summary>
        public string StopLevel { get { return "8H_6"; } }

        /// <summary>
        /// AmpDim start voltage.
        /// </summary>
        public string StartVoltage { get { return "8H_7"; } }

        /// <summary>
        /// AmpDim start level.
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
