namespace Utility
{
    /// <summary>
    /// Active lume scene features class
    /// </summary>
    public class ActiLumeSceneFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// feature ID
        /// </summary>
        public string FeatureId { get { return "8W_30"; } }

        /// <summary>
        /// Features
        /// </summary>
        public string Values { get { return "VL"; } }

        /// <summary>
        /// Long name
        /// </summary>
        public string LongName { get { return "1500 Scene"; } }

        /// <summary>
        /// Short name
        /// </summary>
        public string ShortName { get { return "8V_29"; } }

        /// <summary>
        /// Group dim level
        /// </summary>
        public string GroupDimLevel { get { return "3G"; } }

        /// <summary>
        /// Group enable daylight
        /// </summary>
        public string GroupEnableDaylight { get { return "31"; } }

        /// <summary>
        /// Group override daylight
        /// </summary>
        public string GroupOverrideDaylight { get { return "3D"; } }

        /// <summary>
        /// Reset
        /// </summary>
        public string Reset { get { return "1M"; } }
    }
}
