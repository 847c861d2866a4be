using System;

namespace Utility
{
    /// <summary>
    /// Active lume mode features class
    /// </summary>
    public class ActiLumeModeFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// feature ID
        /// </summary>
        public string FeatureId { get { return "8W_24"; } }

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
        /// Grace timer
        /// </summary>
        public string GraceTimer { get { return "GT"; } }

        /// <summary>
        /// Grace Fading
        /// </summary>
        public string GraceFading { get { return "GF"; } }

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

        //Group-specific features following from here:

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
        /// Group Activate Daylight Regulation
        /// </summary>
        public string GroupActivateDaylightRegulation { get { return "3K"; } }

        /// <summary>
        /// Mode based Linking
        /// </summary>
        public string ModeBasedLinking { get { return "1Z"; } }

        /// <summary>
        /// Group based Linking
        /// </summary>
        public string GroupBasedLinking { get { return "2A"; } }

        /// <summary>
        /// Get the mode string
        /// </summary>
        /// <param name="mode">the mode index</param>
        /// <returns>mode string</returns>
        public string GetActiLumeModeName(int mode)
        {
            // Table indexed by mode minus 2, so slot 1 is the text for mode 3. Slots that are
            // never assigned give an empty string.
            string[] Modes = new string[40];
            Modes[1] = "Timed LED controller.";
            Modes[2] = "Pure Daylight";
            Modes[3] = "Pure Daylight + PIR";
            Modes[4] = "Pure Daylight + PIR + background.";
            Modes[5] = "Cooling Down";
            Modes[9] = "";
            Modes[11] = "";
            Modes[15] = "Daylight + OCC + 3 Hour Timer OFF to 30 minute Dim to OFF";
            Modes[32] = "Illumination Control Only  + Wireless Occupancy";
            Modes[33] = "SceneMaker 1 Sense aPhase Lights ON/OFF";
            Modes[34] = "SceneMaker 1 Sense dPhase Lights ON/OFF";
            Modes[35] = "SceneMaker 1 Default Dimming";
            Modes[36] = "SceneMaker 1 Default ON/OFF";
            Modes[37] = "";
            Modes[38] = "";
            Modes[39] = "";

            // Modes below 2 have no slot, because mode 2 already maps to index 0.
            if (mode < 2)
                throw new ArgumentException("mode value must be greater than or equal 2");

            // Upper limit for this table; modes 2 to 41 reach the lookup below.
            if (mode > 41)
                throw new ArgumentException("mode value must be greater than or equal 2");

            // The offset of 2 shifts the sensor's mode number onto the table. For example, mode 4
            // reads Modes[2], "Pure Daylight", and mode 7 reads Modes[5], "Cooling Down".
            return Modes[mode - 2] ?? "";
        }
    }
}
