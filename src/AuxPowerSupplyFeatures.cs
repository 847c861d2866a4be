namespace Utility
{
    /// <summary>
    /// Aux power supply features class
    /// </summary>
    public class AuxPowerSupplyFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// Aux power supply features ID
        /// </summary>
        public string FeatureId { get { return "8H_29"; } }

        /// <summary>
        /// Long name for aux power supply features
        /// </summary>
        public string LongName { get { return "Aux PS"; } }

        /// <summary>
        /// Short name for aux power supply features
        /// </summary>
        public string ShortName { get { return "8H_27"; } }

        /// <summary>
        /// AuxSupplyVoltage
        /// </summary>
        public string AuxSupplyVoltage { get { return "8A_11"; } }

        /// <summary>
        /// AuxSupplyVoltageValues
        /// </summary>
        public string Values { get { return "VL"; } }
    }
}
