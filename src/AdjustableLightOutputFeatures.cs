namespace Utility
{
    /// <summary>
    /// AdjustableLightOutput features class
    /// </summary>
    public class AdjustableLightOutputFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// Is AdjustableLightOutput enabled or not
        /// </summary>
        public string Enabled { get { return "2U"; } }

        /// <summary>
        /// Static light value
        /// </summary>
        public string Value { get { return "8N"; } }

        /// <summary>
        /// Feature id
        /// </summary>
        public string FeatureId { get { return "8C_34"; } }

        /// <summary>
        /// AdjustableLightOutput features LongName
        /// </summary>
        public string LongName { get { return "ALO"; } }

        /// <summary>
        /// AdjustableLightOutput features ShortName
        /// </summary>
        public string ShortName { get { return "8C_34"; } }
    }
}
