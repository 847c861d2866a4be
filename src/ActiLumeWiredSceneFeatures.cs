namespace Utility
{
    /// <summary>
    /// Active lume scene features class
    /// </summary>
    public class ActiLumeWiredSceneFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// feature ID
        /// </summary>
        public string FeatureId { get { return "8W_2Z"; } }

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
        /// Group dim behavior
        /// </summary>
        public string GroupDimBehavior { get { return "3J"; } }

        /// <summary>
        /// Group dim level
        /// </summary>
        public string GroupDimLevel { get { return "3G"; } }
    }
}
