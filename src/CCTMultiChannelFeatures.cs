using System;

namespace Utility
{
    /// <summary>
    /// CCT MultiChannel features class
    /// </summary>
    public class CctMultiChannelFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// Feature ID
        /// </summary>
        public string FeatureId { get { return "8H_78"; } }

        /// <summary>
        /// Long name for cct features.
        /// </summary>
        public string LongName { get { return "CCT8"; } }

        /// <summary>
        /// Short Name for CctFeatures
        /// </summary>
        public string ShortName { get { return "8H_76"; } }

        /// <summary>
        /// DefaultValues String for Cct
        /// </summary>
        public string DefaultValues { get { return "VL"; } }

        /// <summary>
        /// minCctValue
        /// </summary>
        public string MinCctValue { get { return "8H_69"; } }

        /// <summary>
        /// maxCctValue String for Cct
        /// </summary>
        public string MaxCctValue { get { return "8H_70"; } }

        /// <summary>
        /// cctValue String for Cct
        /// </summary>
        public string CctValue { get { return "8H_71"; } }

        /// <summary>
        /// Warm Efficacy
        /// </summary>
        public string WarmEfficacy { get { return "8H_72"; } }

        /// <summary>
        /// Cold Efficacy
        /// </summary>
        public string ColdEfficacy { get { return "8H_67"; } }

        /// <summary>
        /// number of Cct Curves
        /// </summary>
        public string NumberOfCctCurves { get { return "8H_68"; } }

        /// <summary>
        /// curve records
        /// </summary>
        public string CurveRecords { get { return "8H_74"; } }

        /// <summary>
        /// curve values
        /// </summary>
        public string CurveValue { get { return "8H_75"; } }

        /// <summary>
        /// curveWarmPercentage
        /// </summary>
        public string WarmPercentage { get { return "8H_73"; } }

        /// <summary>
        /// coldPercentage
        /// </summary>
        public string ColdPercentage { get { return "8H_66"; } }

        /// <summary>
        /// 'VL'
        /// </summary>
        public string Values { get { return "VL"; } }


    }
}
