using System;

namespace Utility
{
    /// <summary>
    /// Active lume mode features class
    /// </summary>
    public class ActiLumeWirelessModeFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// feature ID
        /// </summary>
        public string FeatureId { get { return "8W_32"; } }

        /// <summary>
        /// Features
        /// </summary>
        public string GeneralValues { get { return "8W_18"; } }

        /// <summary>
        /// Features
        /// </summary>
        public string GroupValues { get { return "8W_19"; } }

        /// <summary>
        /// Long name
        /// </summary>
        public string LongName { get { return "1500 Mode"; } }

        /// <summary>
        /// Short name
        /// </summary>
        public string ShortName { get { return "8V_24"; } }

        /// <summary>
        /// Hold timer
        /// </summary>
        public string HoldTimer { get { return "HT"; } }

        /// <summary>
        /// Prolong timer
        /// </summary>
        public string ProlongTimer { get { return "PT"; } }

        /// <summary>
        /// Light status on power up
        /// </summary>
        public string LightStatusOnPowerUp { get { return "PU"; } }

        /// <summary>
        /// Prolong Time Background Level
        /// </summary>
        public string ProlongTimeBackgroundLevel { get { return "1Y"; } }

        /// <summary>
        /// Retention Time
        /// </summary>
        public string RetentionTime { get { return "1C"; } }

        /// <summary>
        /// Calibrated Setpoint
        /// </summary>
        public string CalibratedSetpoint { get { return "3C"; } }

        /// <summary>
        /// Group Occupancy Mode
        /// </summary>
        public string GroupOccupancyMode { get { return "13"; } }

        /// <summary>
        /// Get the mode string
        /// </summary>
        /// <param name="mode">the mode index</param>
        /// <returns>mode string</returns>
        public string GetActiLumeWirelessModeName(int mode)
        {
            // Same offset as the other mode tables: the text for mode m sits at index m minus 2.
            // With 48 slots, modes 2 to 49 have an entry.
            string[] Modes = new string[48];
            Modes[1] = "Timed LED controller.";
            Modes[2] = "Pure Daylight";
            Modes[3] = "Pure Daylight + PIR";
            Modes[4] = "Pure Daylight + PIR + background.";
            Modes[5] = "Cooling Down";
            Modes[9] = "";
            Modes[11] = "";
            Modes[15] = "Daylight + OCC + 3 Hour Timer OFF to 30 minute Dim to OFF";
            Modes[24] = "";
            Modes[27] = "Daylight + Pulsing PIR expire + Wireless OCC Restart";
            Modes[32] = "Illumination Control Only  + Wireless Occupancy";
            Modes[33] = "SceneMaker 1 Sense aPhase Lights ON/OFF";
            Modes[34] = "SceneMaker 1 Sense dPhase Lights ON/OFF";
            Modes[35] = "SceneMaker 1 Default Dimming";
            Modes[36] = "";
            Modes[37] = "";
            Modes[38] = "";
            Modes[39] = "";
            Modes[40] = "";
            Modes[41] = "";
            Modes[42] = "";
            Modes[43] = "user defined";
            Modes[44] = "Emergency Lighting();";
            Modes[45] = "IHC+TD+Reg";
            Modes[46] = "Daylight 3 hours hold + Reg + wireless";
            Modes[47] = "user defined";

            // Modes below 2 would give a negative index.
            if (mode < 2)
                throw new ArgumentException("mode value must be greater than or equal 2");

            // Modes from 2 to 114 are accepted; anything above 114 throws.
            if (mode > 114)
                throw new ArgumentException("mode value must be greater than or equal 2");

            // Accepted modes from 50 to 114 have no text and return an empty string instead of
            // reading past the table.
            if (mode >= 50)
                return "";

            // For example, mode 29 reads Modes[27], "Daylight + Pulsing PIR expire + Wireless OCC
            // Restart", and mode 45 reads Modes[43], "user defined".
            return Modes[mode - 2] ?? "";
        }
    }
}
