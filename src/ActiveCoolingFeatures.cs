namespace Utility
{
    /// <summary>
    /// Active Cooling features class
    /// </summary>
    public class ActiveCoolingFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// Feature ID
        /// </summary>
        public string FeatureId { get { return "8G_79"; } }

        /// <summary>
        /// Long name for the features class.
        /// </summary>
        public string LongName { get { return "Active Cooling"; } }

        /// <summary>
        /// Short Name for the features class
        /// </summary>
        public string ShortName { get { return "Active Cooling"; } }

        /// <summary>
        /// Values string for Cooling
        /// </summary>
        public string Values { get { return "VL"; } }

        /// <summary>
        /// Start Point
        /// </summary>
        public string StartPoint { get { return "8H_53"; } }

        /// <summary>
        /// Max Point
        /// </summary>
        public string MaxPoint { get { return "8H_62"; } }

        /// <summary>
        /// MinLevel
        /// </summary>
        public string MinLevel { get { return "8H_54"; } }

        /// <summary>
        /// Fan Level
        /// </summary>
        public string FanLevel { get { return "8H_57"; } }

        /// <summary>
        /// Fan Temp
        /// </summary>
        public string FanTemp { get { return "8H_58"; } }

        /// <summary>
        /// Resistance
        /// </summary>
        public string Resistance { get { return "8H_59"; } }

        /// <summary>
        /// Beta
        /// </summary>
        public string Beta { get { return "8H_60"; } }
    }
}
