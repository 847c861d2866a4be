namespace Utility
{
    /// <summary>
    /// Active lume general features class
    /// </summary>
    public class ActiLumeGeneralFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// feature ID
        /// </summary>
        public string FeatureId { get { return "CE_51"; } }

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
        /// DALI Config
        /// </summary>
        public string DaliConfig { get { return "DC"; } }

        /// <summary>
        /// Send hvac messages
        /// </summary>
        public string SendHvacMessages { get { return "SH"; } }

        /// <summary>
        /// Occupancy sharing
        /// </summary>
        public string OccupancySharing { get { return "20"; } }

        /// <summary>
        /// Fade time
        /// </summary>
        public string FadeTime { get { return "FT"; } }

        /// <summary>
        /// IR channel
        /// </summary>
        public string IrChannel { get { return "IC"; } }

        /// <summary>
        /// Burn-In mode
        /// </summary>
        public string BurnIn { get { return "2Q"; } }

        /// <summary>
        /// Walk Test
        /// </summary>
        public string WalkTest { get { return "1M"; } }
    }
}
