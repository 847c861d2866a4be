namespace Utility
{
    /// <summary>
    /// BurnIn Features
    /// </summary>
    public class BurnInFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// Feature ID
        /// </summary>
        public string FeatureId { get { return "2Q"; } }

        /// <summary>
        /// BurnInLevel
        /// </summary>
        public string BurnInLevel { get { return "X1"; } }

        /// <summary>
        /// BurnInTime
        /// </summary>
        public string BurnInTime { get { return "2X"; } }

        /// <summary>
        /// BurnInEnabled
        /// </summary>
        public string BurnInEnabled { get { return "A1"; } }

        /// <summary>
        /// DefaultBurnInLevel
        /// </summary>
        public string DefaultBurnInLevel { get { return "A5"; } }

        /// <summary>
        /// DefaultBurnInTime
        /// </summary>
        public string DefaultBurnInTime { get { return "8H_48"; } }

        /// <summary>
        /// Long name for Burn In
        /// </summary>
        public string LongName { get { return "Burn In"; } }

        /// <summary>
        /// Short name for Burn In
        /// </summary>
        public string ShortName { get { return "Burn In"; } }
    }
}
