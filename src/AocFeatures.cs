namespace Utility
{
    /// <summary>
    /// AOC features class
    /// </summary>
    public class AocFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// Is Aoc enabled or not
        /// </summary>
        public string Enabled { get { return "2U"; } }

        /// <summary>
        /// Static light value
        /// </summary>
        public string Value { get { return "8N"; } }

        /// <summary>
        /// AOC features ID
        /// </summary>
        public string FeatureId { get { return "8H_52"; } }

        /// <summary>
        /// Long name for AOC features
        /// </summary>
        public string LongName { get { return "AOC"; } }

        /// <summary>
        /// Short name for AOC features
        /// </summary>
        public string ShortName { get { return "8H_52"; } }

        /// <summary>
        /// Pwm Enabled
        /// </summary>
        public string PwmEnabled { get { return "8H_0"; } }

        /// <summary>
        /// Pwm Control
        /// </summary>
        public string PwmCtrl { get { return "8H_1"; } }

        /// <summary>
        /// Pwm Pulse Width
        /// </summary>
        public string PwmPulseWidth { get { return "8H_2"; } }

        /// <summary>
        /// Pwm Period
        /// </summary>
        public string PwmPeriod { get { return "8H_3"; } }
    }
}
