namespace Utility
{
    /// <summary>
    /// Active lume general features class
    /// </summary>
    public class ActiLumeWirelessGeneralFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// feature ID
        /// </summary>
        public string FeatureId { get { return "8W_31"; } }

        /// <summary>
        /// Values
        /// </summary>
        public string Values { get { return "VL"; } }

        /// <summary>
        /// Long name
        /// </summary>
        public string LongName { get { return "1500 Generic"; } }

        /// <summary>
        /// Short name
        /// </summary>
        public string ShortName { get { return "8V_23"; } }

        /// <summary>
        /// Region
        /// </summary>
        public string Region { get { return "00"; } }

        /// <summary>
        /// Mode
        /// </summary>
        public string Mode { get { return "OM"; } }

        /// <summary>
        /// Calibrated Setpoint
        /// </summary>
        public string CalibratedSetpoint { get { return "3C"; } }

        /// <summary>
        /// IR channel
        /// </summary>
        public string IrChannel { get { return "IC"; } }

        /// <summary>
        /// Burn-In mode
        /// </summary>
        public string BurnIn { get { return "A1"; } }

        /// <summary>
        /// Set point correction factor
        /// </summary>
        public string SetpointCorrectionFactor { get { return "4N"; } }

        /// <summary>
        /// Occupancy Mode Override
        /// </summary>
        public string OccupancyModeOverride { get { return "A2"; } }
    }
}
