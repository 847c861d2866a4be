namespace Utility
{
    /// <summary>
    /// AdjustableLightOutput Min features class
    /// </summary>
    public class AdjustableLightOutputMinFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// Feature ID for Min ALO
        /// </summary>
        public string FeatureId { get { return "OA"; } }

        /// <summary>
        /// Long name for Min ALO
        /// </summary>
        public string LongName { get { return "Alo Min"; } }

        /// <summary>
        /// Short name for Min ALO
        /// </summary>
        public string ShortName { get { return "8C_35"; } }

        /// <summary>
        /// Alo Min
        /// </summary>
        public string AloMinValue { get { return "8C_35"; } }
    }
}
