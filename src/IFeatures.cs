namespace Utility
{
    /// <summary>
    /// What every feature catalogue gives.
    /// </summary>
    public interface IFeatures
    {
        /// <summary>
        /// Feature ID
        /// </summary>
        string FeatureId { get; }

        /// <summary>
        /// Long name of the feature.
        /// </summary>
        string LongName { get; }

        /// <summary>
        /// Short name of the feature.
        /// </summary>
        string ShortName { get; }

        /// <summary>
        /// Extended short name of the feature.
        /// </summary>
        string OwpExtendedShortName { get; }
    }
}
