using System;

namespace Utility
{
    /// <summary>
    /// Active lume mode features class
    /// </summary>
    public class ActiLumeWiredModeFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// feature ID
        /// </summary>
        public string FeatureId { get { return "8W_29"; } }

        /// <summary>
        /// Features
        /// </summary>
        public string FeatureIdExtension { get { return "8W_31"; } }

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
        /// Smart timer
        /// </summary>
        public string SmartTimer { get { return "ST"; } }

        /// <summary>
        /// Light status on power up
        /// </summary>
        public string LightStatusOnPowerUp { get { return "PU"; } }

        /// <summary>
        /// Background level
        /// </summary>
        public string BackgroundLevel { get { return "BL"; } }

        /// <summary>
        /// Dwell Time
        /// </summary>
        public string DwellTime { get { return "DT"; } }

        /// <summary>
        /// Calibrated Setpoint
        /// </summary>
        public string CalibratedSetpoint { get { return "3C"; } }

        /// <summary>
        /// Daylight Regulation Cutoff
        /// </summary>
        public string DaylightRegulationCutoff { get { return "3F"; } }

        /// <summary>
        /// Group Occupancy Mode
        /// </summary>
        public string GroupOccupancyMode { get { return "13"; } }

        /// <summary>
        /// Group Daylight Override
        /// </summary>
        public string GroupDaylightOverride { get { return "3H"; } }

        /// <summary>
        /// Group Daylight Switching
        /// </summary>
        public string GroupDaylightSwitching { get { return "3M"; } }

        /// <summary>
        /// Group Daylight Regulation
        /// </summary>
        public string GroupDaylightRegulation { get { return "3P"; } }

        /// <summary>
        /// Group Daylight Offset
        /// </summary>
        public string GroupDaylightOffset { get { return "3A"; } }

        /// <summary>
        /// Group Local Occupancy Switch On Level
        /// </summary>
        public string GroupLocalOccupancySwitchOnLevel { get { return "3N"; } }

        /// <summary>
        /// Group Based Linking
        /// </summary>
        public string GroupBasedLinking { get { return "2A"; } }

        /// <summary>
        /// Mode Based Linking
        /// </summary>
        public string ModeBasedLinking { get { return "1Z"; } }

        /// <summary>
        /// Grace timer
        /// </summary>
        public string GraceTimer { get { return "GT"; } }

        /// <summary>
        /// Grace Fading
        /// </summary>
        public string GraceFading { get { return "GF"; } }

        /// <summary>
        /// Retention Time
        /// </summary>
        public string RetentionTime { get { return "1C"; } }

        /// <summary>
        /// Get the mode string
        /// </summary>
        /// <param name="mode">the mode index</param>
        /// <returns>mode string</returns>
        public string GetActiLumeWiredModeName(int mode)
        {
            // Index is mode minus 2, so indexes 0 to 36 hold modes 2 to 38.
            string[] Modes = new string[37];
            Modes[1] = "Timed LED controller.";
            Modes[2] = "Pure Daylight";
            Modes[3] = "Pure Daylight + PIR";
            Modes[4] = "Pure Daylight + PIR + background.";
            Modes[5] = "Cooling Down";
            Modes[15] = "Daylight + OCC + 3 Hour Timer OFF to 30 minute Dim to OFF";
            Modes[32] = "Illumination Control Only  + Wireless Occupancy";
            Modes[33] = "SceneMaker 1 Sense aPhase Lights ON/OFF";
            Modes[34] = "SceneMaker 1 Sense dPhase Lights ON/OFF";
            Modes[35] = "SceneMaker 1 Default Dimming";
            Modes[36] = "SceneMaker 1 Default ON/OFF";

            // Modes below 2 would give a negative index.
            if (mode < 2)
                throw new ArgumentException("mode value must be greater than or equal 2");

            // Accepted range is 2 to 114, the same as the wireless table.
            if (mode > 114)
                throw new ArgumentException("mode value must be greater than or equal 2");

            // Accepted modes from 39 to 114 have no text and return an empty string instead of
            // reading past the table.
            if (mode >= 39)
                return "";

            // For example, mode 5 reads Modes[3], "Pure Daylight + PIR", and mode 3 reads
            // Modes[1], "Timed LED controller.".
            return Modes[mode - 2] ?? "";
        }
    }
}
