using System;
using System.Runtime.Serialization;

namespace Utility
{
    /// <summary>
    /// Interface IFeatureSettings
    /// </summary>
    public interface IFeatureSettings
    {
        string FeatureId { get; set; }

        Int32 FeatureVersion { get; set; }

        Int32? FeatureIdExtension { get; set; }
    }

    /// <summary>
    /// Class FeatureSettings
    /// </summary>
    [DataContract]
    public class FeatureSettings : IFeatureSettings, IEquatable<IFeatureSettings>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureSettings"/> class.
        /// </summary>
        public FeatureSettings() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureSettings"/> class.
        /// </summary>
        /// <param name="featureId">The feature Id.</param>
        /// <param name="featureVersion">The feature version.</param>
        /// <param name="featureIdExtension">The feature Id extension.</param>
        public FeatureSettings(string featureId, int featureVersion, int? featureIdExtension = null)
        {
            // Values are stored as given; a null or empty id is not rejected here.
            FeatureId = featureId;
            FeatureVersion = featureVersion;
            FeatureIdExtension = featureIdExtension;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureSettings"/> class.
        /// </summary>
        /// <param name="featureSettings">The feature settings.</param>
        public FeatureSettings(IFeatureSettings featureSettings)
        {
            // Copies each field from the source, so a null source throws before any field is set.
            FeatureId = featureSettings.FeatureId;
            FeatureVersion = featureSettings.FeatureVersion;
            FeatureIdExtension = featureSettings.FeatureIdExtension;
        }

        /// <summary>
        /// Gets or sets the feature Id.
        /// </summary>
        /// <value>The feature Id.</value>
        [DataMember(IsRequired = true, Name = "featureId")]
        public string FeatureId { get; set; }

        /// <summary>
        /// Gets or sets the feature version.
        /// </summary>
        /// <value>The feature version.</value>
        [DataMember(IsRequired = true, Name = "featureVersion")]
        public Int32 FeatureVersion { get; set; }


        /// <summary>
        /// Gets or sets the feature Id extension.
        /// </summary>
        /// <value>The feature Id extension.</value>
        [DataMember(IsRequired = false, EmitDefaultValue = false, Name = "featureIdExtension")]
        public Int32? FeatureIdExtension { get; set; }

        /// <summary>
        /// Check whether the other instance is equals to current one
        /// </summary>
        /// <param name="other">The other instance</param>
        /// <returns>true or false</returns>
        public bool Equals(IFeatureSettings other)
        {
            // Equality covers id, extension and version; two instances match only when all three
            // agree, and a null extension equals only another null extension. GetHashCode is not
            // overridden, so hash-based collections still compare by reference.
            return other != null &&
                   this.FeatureId == other.FeatureId &&
                   this.FeatureIdExtension == other.FeatureIdExtension &&
                   this.FeatureVersion == other.FeatureVersion;
        }
    }

}
