namespace Utility
{
    /// <summary>
    /// Active lume general features class
    /// </summary>
    public class ActiLumeWiredGeneralFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// feature ID
        /// </summary>
        public string FeatureId { get { return "8W_28"; } }

        /// <summary>
        /// Values
        /// </summary>
        public string Values { get { return "VL"; } }

        /// <summary>
        /// Night Mode Values
        /// </summary>
        public string NightModeValues { get { return "8N"; } }

        /// <summary>
        /// Long name
        /// </summary>
        public string LongName { get { return "1500 Generic"; } }

        /// <summary>
        /// Short name
        /// </summary>
        public string ShortName { get { return "8V_23"; } }

        /// <summary>
        /// Configuration
        /// </summary>
        public string Configuration { get { return "8V_25"; } }

        /// <summary>
        /// Mode
        /// </summary>
        public string Mode { get { return "OM"; } }

        /// <summary>
        /// IR Channel
        /// </summary>
        public string IrChannel { get { return "IC"; } }

        /// <summary>
        /// Region
        /// </summary>
        public string Region { get { return "00"; } }
        /// <summary>
        /// Occupancy sharing
        /// </summary>
        public string OccupancySharing { get { return "20"; } }
        /// <summary>
        /// Local DayLight Sensing
        /// </summary>
        public string LocalDaylightSensing { get { return "8V_26"; } }

        /// <summary>
        /// Local Presence Sensing
        /// </summary>
        public string LocalPresenceSensing { get { return "8V_27"; } }

        /// <summary>
        /// Presence Sensor Sensitivity
        /// </summary>
        public string PresenceSensorSensitivity { get { return "1J"; } }

        /// <summary>
        /// The current setPoint being used
        /// </summary>
        public string CalibratedSetpoint { get { return "3C"; } }

        /// <summary>
        /// Night mode hold time in seconds
        /// </summary>
        public string NightModeHoldTime { get { return "8S_9"; } }

        /// <summary>
        /// Night mode background level in percentage
        /// </summary>
        public string NightModeBackgroundLevel { get { return "8S_10"; } }

        /// <summary>
        /// Night mode prolong time in seconds
        /// </summary>
        public string NightModeProlongTime { get { return "8S_11"; } }

        /// <summary>
        /// Send HVAC messages
        /// </summary>
        public string SendHvacMessages { get { return "SH"; } }

        /// <summary>
        /// DALI occupancy reporting
        /// </summary>
        public string DaliOccupancyReporting { get { return "OO"; } }
    }
}
