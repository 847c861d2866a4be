namespace Utility
{
    /// <summary>
    /// CCT features class
    /// </summary>
    public class CctFeatures : BaseFeatures, IFeatures
    {
        /// <summary>
        /// Feature ID
        /// </summary>
        public string FeatureId { get { return "8H_17"; } }

        /// <summary>
        /// Long name for cct features.
        /// </summary>
        public string LongName { get { return "CCT"; } }

        /// <summary>
        /// Short Name for CctFeatures
        /// </summary>
        public string ShortName { get { return "8H_17"; } }

        /// <summary>
        /// Values String for Cct
        /// </summary>
        public string Values { get { return "VL"; } }

        /// <summary>
        /// CCT total number of positions
        /// </summary>
        public string CctTotalList { get { return "AL"; } }

        /// <summary>
        /// Native CCT percentage value 1
        /// </summary>
        public string CctValue1 { get { return "8H_32"; } }

        /// <summary>
        /// Native CCT percentage value 2
        /// </summary>
        public string CctValue2 { get { return "8H_33"; } }

        /// <summary>
        /// Native CCT percentage value 3
        /// </summary>
        public string CctValue3 { get { return "8H_34"; } }

        /// <summary>
        /// Native CCT percentage value 4
        /// </summary>
        public string CctValue4 { get { return "8H_35"; } }

        /// <summary>
        /// Native CCT percentage value 5
        /// </summary>
        public string CctValue5 { get { return "8H_36"; } }

        /// <summary>
        /// Native CCT percentage value 6
        /// </summary>
        public string CctValue6 { get { return "8H_37"; } }

        /// <summary>
        /// Native CCT percentage value 7
        /// </summary>
        public string CctValue7 { get { return "8H_38"; } }

        /// <summary>
        /// Native CCT percentage value 8
        /// </summary>
        public string CctValue8 { get { return "8H_39"; } }

        /// <summary>
        /// Native CCT percentage value 9
        /// </summary>
        public string CctValue9 { get { return "8H_63"; } }

        /// <summary>
        /// Native CCT percentage value 10
        /// </summary>
        public string CctValue10 { get { return "8H_64"; } }
    }
}
